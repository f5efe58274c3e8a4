/*
 * Tests for the scheduling, conversion and wiring helpers, each checked by calling a static method
 * with small inputs and comparing the result. The scheduler and wiring classes carry the "machine"
 * collection, so xUnit never runs them at the same time as the other classes in that collection.
 * They rewrite settings through StandIn and re-register the shared IoCContainer between steps. The
 * scheduler test must save its schedule before it reads or removes one. The rule tests build DTO
 * lists in memory and check the fields each manager fills in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Autofac;
using WeldaNor.Business;
using WeldaNor.Business.AdjustmentManagement;
using WeldaNor.Business.AppointmentManagement;
using WeldaNor.Business.ARManagement;
using WeldaNor.Business.DentalManagement;
using WeldaNor.Business.FeeScheduleManagement;
using WeldaNor.Business.RecallTypeManagement;
using WeldaNor.Business.Support;
using WeldaNor.DTO;
using WeldaNor.Interfaces;
using WeldaNor.ServiceV1;
using Xunit;
using static WeldaNor.Business.Support.Enums;

namespace WeldaNor.Tests
{
    [Collection("machine")]
    public class SchedulerHelperTests
    {
        /// <summary>
        /// The delayed schedule's time is the one in use until it is removed, which it is once.
        /// </summary>
        [Fact]
        public void ADelayedScheduleTakesThePlaceOfTheSavedOneUntilRemoved()
        {
            // The saved settings hold a 15:30 schedule on the third Tuesday. CreateDelayedSchedule
            // then sets up the delayed one, which the next line overwrites with 10:00.
            // GetScheduledTime still returns 15:30 at this point.
            StandIn.WriteSettings(StandIn.OfficeId.ToString(), schedule: "0 30 15 ? 1/1 TUE#3 *");
            SchedulerHelper.CreateDelayedSchedule(1);
            SchedulerHelper.SaveScheduledDateToFile("0 0 10 ? 1/1 TUE#3 *");
            Assert.Equal(new DateTime(2000, 1, 1, 15, 30, 0).ToShortTimeString(), SchedulerHelper.GetScheduledTime());

            // The first removal reports true and the second false, so a delayed schedule can be
            // removed only once. After that, the 10:00 time is the one read back.
            Assert.True(SchedulerHelper.RemoveTempScheduleDate());
            Assert.False(SchedulerHelper.RemoveTempScheduleDate());
            Assert.Equal(new DateTime(2000, 1, 1, 10, 0, 0).ToShortTimeString(), SchedulerHelper.GetScheduledTime());

            // With the settings cleared, there is nothing to remove and the call returns false
            // rather than throwing.
            StandIn.WriteSettings(null);
            Assert.False(SchedulerHelper.RemoveTempScheduleDate());
        }

        /// <summary>
        /// A time earlier than the schedule's that falls before midnight is on the day before: the
        /// weekday before, in the same week count, or the day of the month before.
        /// </summary>
        [Fact]
        public void EarlierTimesBeforeMidnightMoveToTheDayBefore()
        {
            // Approval runs 30 minutes before the schedule, so 00:15 becomes 23:45. The third
            // Tuesday becomes the third Monday.
            Assert.Equal("0 45 23 ? 1/1 MON#3 *", SchedulerHelper.CreateApprovalDate("0 15 0 ? 1/1 TUE#3 *"));
            // Restart runs 10 minutes earlier, so 00:05 on the first Monday becomes 23:55 on the
            // first Sunday.
            Assert.Equal("0 55 23 ? 1/1 SUN#1 *", SchedulerHelper.CreateRestartDate("0 5 0 ? 1/1 MON#1 *"));
            Assert.Equal("0 45 23 14 * ?", SchedulerHelper.CreateApprovalDate("0 15 0 15 * ?"));
            Assert.Equal("0 45 23 L * ?", SchedulerHelper.CreateApprovalDate("0 15 0 1 * ?"));
        }
    }

    public class CommonMethodsTests
    {
        [Fact]
        public void GetAdaCodeMatchesWithoutCaseAndSkipsEmptyCodes()
        {
            // The dictionary key is lower case and the lookup uses upper case, so matching ignores
            // case. The code "0" and an unknown code both give null.
            var codes = new Dictionary<string, string> { { "d0120", "D0120" } };
            Assert.Equal("D0120", CommonMethods.GetAdaCode(codes, "D0120"));
            Assert.Null(CommonMethods.GetAdaCode(codes, "0"));
            Assert.Null(CommonMethods.GetAdaCode(codes, "D9999"));
        }

        [Fact]
        public void ByteArrayToStringGivesTwoBitsADigitHighestFirst()
        {
            // Each byte is split into four 2-bit digits, highest first. 0b00000011 gives 0,0,0,3
            // and 0b11000000 gives 3,0,0,0, which together make "00033000".
            Assert.Equal("00033000", CommonMethods.ByteArrayToString(new byte[] { 0b00000011, 0b11000000 }));
        }

        [Fact]
        public void GetDictionaryKeepsTheFirstRowOfAKeyAndTrimsText()
        {
            var table = new DataTable();
            table.Columns.Add("id", typeof(int));
            table.Columns.Add("name", typeof(string));
            // Two rows share id 1. The result keeps the first row's name with its trailing spaces
            // trimmed and ignores "Cash".
            table.Rows.Add(1, "Check  ");
            table.Rows.Add(1, "Cash");
            table.Rows.Add(2, "Card");
            Assert.Equal(new Dictionary<int, string> { { 1, "Check" }, { 2, "Card" } }, table.GetDictionary<int, string>("id", "name"));
        }
    }

    public class ManagerRuleTests
    {
        [Fact]
        public void HygieneAppointmentsAreFoundByCodeOrReason()
        {
            var appointments = new List<AppointmentDTO>
            {
                new AppointmentDTO { ProcCode2 = "D1110.1" },
                new AppointmentDTO { ApptReason = "Recall visit" },
                new AppointmentDTO { ApptReason = "Perio scaling recall" },
            };
            // The call sets HygieneAppt in place on each DTO. The first is flagged by its code
            // slot and the second by its reason. The third reason also contains "recall" but is
            // not flagged.
            appointments.CheckHygAppointmentsWithReasons();
            Assert.Equal(new[] { true, true, false }, appointments.Select(a => a.HygieneAppt));
        }

        [Fact]
        public void RecallIntervalsTakeTheLargestUnitSet()
        {
            // Each unit sits in its own byte of IntervalInt: day in the lowest, then week, month
            // and year. 6<<16 puts 6 in the month byte, so it reads as "Month 6".
            var types = new[] { 6 << 16, 1 << 24, 26 << 8, 10 }.Select(i => new RecallTypeDTO { IntervalInt = i }).ToList();
            RecallTypeManager.ConvertIntervalOD(types);
            Assert.Equal(new[] { "Month 6", "Year 1", "Week 26", "Day 10" }, types.Select(t => t.IntervalType + " " + t.IntervalValue));
        }

        /// <summary>
        /// Source rows with nothing in them still convert: no claims give a zero summary, a blank
        /// carrier name is no alias for the next ones, and an appointment without a pattern has no
        /// length.
        /// </summary>
        [Fact]
        public void EmptySourceValuesStillConvert()
        {
            // An empty claim list still gives exactly one summary row, with zero in the current
            // bucket.
            Assert.Equal(0, ARManager.CalculateDXandODArInsurance(new List<ClaimDTO>()).Single().Aging0Amount);

            // The first description is empty and the second has a leading space. The assertion
            // skips the first and expects each other name to shorten to its first word after the
            // "OD - Write Off - " prefix.
            var writeOffs = new[] { "", " Acme Dental", "Zeta Insurance" }.Select(name => new AdjustmentDTO { Description = name }).ToList();
            AdjustmentManager.AddWriteOffsToAdjustmentListOD(new List<AdjustmentDTO>(), writeOffs);
            Assert.Equal(new[] { "OD - Write Off - Acme", "OD - Write Off - Zeta" }, writeOffs.Skip(1).Select(w => w.Description));

            // An appointment with only a PMID and no pattern string converts to a length of zero.
            var appointment = AppointmentManager.CreateAppointmentListOD(new List<AppointmentDTO> { new AppointmentDTO { PMID = "1" } }, new List<string>(), true);
            Assert.Equal(0, appointment.Single().ApptLength);
        }

        [Fact]
        public void FeeSchedulesGetTheirAdaCodes()
        {
            var fees = new List<FeeScheduleDTO> { new FeeScheduleDTO { ProcCode = "1" }, new FeeScheduleDTO { ProcCode = "99" } };
            // Procedure code "1" is replaced by its ADA code. "99" has no entry, so it is set to
            // null rather than left as it was.
            FeeScheduleManager.SetFeeScheduleAdaCodes(fees, new Dictionary<string, string> { { "1", "D0120" } });
            Assert.Equal(new[] { "D0120", null }, fees.Select(f => f.ProcCode));
        }
    }

    [Collection("machine")]
    public class WiringTests
    {
        [Fact]
        public void EachSystemIdGetsItsAdapter()
        {
            var expected = new Dictionary<PMSIds, Type>
            {
                { PMSIds.DentrixG5_G6, typeof(Dentrix) }, { PMSIds.DentrixG6_2, typeof(Dentrix) },
                { PMSIds.EagleSoftv17, typeof(EagleSoft) }, { PMSIds.EagleSoftv18, typeof(EagleSoft) }, { PMSIds.OpenDental, typeof(OpenDental) },
            };
            // Registration is redone for every system id before resolving, because each call
            // replaces the adapter that IDental resolves to.
            foreach (var system in expected)
            {
                IoCContainer.RegisterAllTypes((int)system.Key);
                Assert.IsType(system.Value, IoCContainer.BaseContainer.Resolve<IDental>());
                // The upload service is disposed by the using block after its type is checked.
                using (var service = IoCContainer.BaseContainer.Resolve<IServiceUpload>()) Assert.IsType<UploadData>(service);
            }
        }

        [Fact]
        public void AnOfficeWhoseStoredConnectionFailsIsSentToSettings()
        {
            // The service type must be registered before StandIn resets the upload service state
            // that InitializeOffice reads.
            IoCContainer.RegisterServiceType();
            // The office starts as the OpenDental one from StandIn. Its stored connection string
            // is then replaced with one that this test expects to fail.
            StandIn.ResetUploadService(state => { StandIn.OpenDentalOffice(state); state["Offices"][0]["ConnString"] = "server=localhost;userid=root;password=;database=nope"; });
            var values = new OfficeValuesDTO();
            // A failed connection sends the user back to settings. The office is marked as not set
            // up but updated, and no client data is loaded.
            Assert.Equal(ControlsEnum.SETTINGS_CONTROL, OfficeHelper.InitializeOffice(StandIn.OfficeId.ToString(), values));
            Assert.False(values.OfficeData.IsSetup);
            Assert.True(values.OfficeData.Updated);
            Assert.Null(values.ClientData);

            // The same values object is reused with the unchanged office. This time the main
            // control is chosen and the client record is filled in.
            StandIn.ResetUploadService(StandIn.OpenDentalOffice);
            Assert.Equal(ControlsEnum.MAIN_CONTROL, OfficeHelper.InitializeOffice(StandIn.OfficeId.ToString(), values));
            Assert.Equal("Maple Street Dental", values.ClientData.ClientName);
        }
    }
}
