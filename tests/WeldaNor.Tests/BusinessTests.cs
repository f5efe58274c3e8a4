using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Autofac;
using WeldaNor.Business;
using WeldaNor.Business.ARManagement;
using WeldaNor.Business.AppointmentManagement;
using WeldaNor.Business.DentalManagement;
using WeldaNor.Business.FeeScheduleManagement;
using WeldaNor.Business.PatientManagement;
using WeldaNor.Business.RecallTypeManagement;
using WeldaNor.Business.ReferralManagement;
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
        [Fact]
        public void BuildsTheMonthlyCronAndTheTimesBeforeIt()
        {
            Assert.Equal("0 0 10 ? 1/1 TUE#3 *", SchedulerHelper.PopulateCronSchedule("10", "0", "3", "TUE"));
            Assert.Equal("0 15 10 ? 1/1 TUE#3 *", SchedulerHelper.CreateApprovalDate("0 45 10 ? 1/1 TUE#3 *"));
            Assert.Equal("0 40 9 ? 1/1 TUE#3 *", SchedulerHelper.CreateApprovalDate("0 10 10 ? 1/1 TUE#3 *"));
            Assert.Equal("0 20 10 ? 1/1 TUE#3 *", SchedulerHelper.CreateRestartDate("0 30 10 ? 1/1 TUE#3 *"));
            Assert.Equal("0 55 9 ? 1/1 TUE#3 *", SchedulerHelper.CreateRestartDate("0 5 10 ? 1/1 TUE#3 *"));
        }

        [Fact]
        public void ADelayedScheduleTakesThePlaceOfTheSavedOneUntilRemoved()
        {
            StandIn.WriteSettings(StandIn.OfficeId.ToString(), schedule: "0 0 10 ? 1/1 TUE#3 *");
            var next = SchedulerHelper.GetNextScheduledDate(SchedulerHelper.GetScheduledDateExpression());

            SchedulerHelper.CreateDelayedSchedule(1);
            var delayed = SchedulerHelper.GetTempScheduledDateExpression();
            Assert.Equal(next.AddDays(1), SchedulerHelper.GetNextScheduledDate(delayed));
            Assert.Equal("0 0 10 ? 1/1 TUE#3 *", SchedulerHelper.GetScheduledDateExpression());

            File.WriteAllText(SupportMethods.SettingsFilePath, File.ReadAllText(SupportMethods.SettingsFilePath)
                .Replace(delayed, "0 30 15 * * ?"));
            Assert.Equal(new DateTime(2000, 1, 1, 15, 30, 0).ToShortTimeString(), SchedulerHelper.GetScheduledTime());

            Assert.True(SchedulerHelper.RemoveTempScheduleDate());
            Assert.False(SchedulerHelper.RemoveTempScheduleDate());
            Assert.Equal(new DateTime(2000, 1, 1, 10, 0, 0).ToShortTimeString(), SchedulerHelper.GetScheduledTime());
        }
    }

    public class CommonMethodsTests
    {
        [Fact]
        public void GetAdaCodeMatchesWithoutCaseAndSkipsEmptyCodes()
        {
            var codes = new Dictionary<string, string> { { "d0120", "D0120" } };
            Assert.Equal("D0120", CommonMethods.GetAdaCode(codes, "D0120"));
            Assert.Null(CommonMethods.GetAdaCode(codes, "0"));
            Assert.Null(CommonMethods.GetAdaCode(codes, "D9999"));
        }

        [Fact]
        public void ValidateDateMovesDatesBefore1901To1950()
        {
            Assert.Equal(new DateTime(1950, 12, 31), CommonMethods.ValidateDate(new DateTime(1899, 12, 31)));
            Assert.Equal(new DateTime(1901, 1, 1), CommonMethods.ValidateDate(new DateTime(1901, 1, 1)));
            Assert.Null(CommonMethods.ValidateDate(null));
        }

        [Fact]
        public void ByteArrayToStringGivesTwoBitsADigitHighestFirst()
        {
            Assert.Equal("00033000", CommonMethods.ByteArrayToString(new byte[] { 0b00000011, 0b11000000 }));
        }

        [Fact]
        public void GetDictionaryKeepsTheFirstRowOfAKeyAndTrimsText()
        {
            var table = new DataTable();
            table.Columns.Add("id", typeof(int));
            table.Columns.Add("name", typeof(string));
            table.Rows.Add(1, "Check  ");
            table.Rows.Add(1, "Cash");
            table.Rows.Add(2, "Card");
            Assert.Equal(new Dictionary<int, string> { { 1, "Check" }, { 2, "Card" } }, table.GetDictionary<int, string>("id", "name"));
        }

        [Fact]
        public void ConvertToESTFollowsDaylightSaving()
        {
            Assert.Equal(new DateTime(2026, 1, 15, 12, 0, 0), CommonMethods.ConvertToEST(new DateTime(2026, 1, 15, 17, 0, 0, DateTimeKind.Utc)));
            Assert.Equal(new DateTime(2026, 7, 15, 13, 0, 0), CommonMethods.ConvertToEST(new DateTime(2026, 7, 15, 17, 0, 0, DateTimeKind.Utc)));
        }
    }

    public class ManagerRuleTests
    {
        private static ArDTO Ar(decimal a0, decimal a30, decimal a60, decimal a90, decimal contract, decimal insurance) =>
            new ArDTO { Aging0Amount = a0, Aging30Amount = a30, Aging60Amount = a60, Aging90Amount = a90, ContractBalance = contract, EstInsurance = insurance };

        [Fact]
        public void ArSumsSplitBalancesIntoCurrentAndCredit()
        {
            var eaglesoft = new List<ArDTO> { Ar(100, 20, 0, 0, 10, 5), Ar(-50, 0, 0, 0, -10, 0) };
            var current = ARManager.CalculateESArCurrent(eaglesoft).Single();
            Assert.Equal(new decimal?[] { 115, 20, 0, 0 }, new[] { current.Aging0Amount, current.Aging30Amount, current.Aging60Amount, current.Aging90Amount });
            Assert.Equal(-60, ARManager.CalculateESArCredit(eaglesoft).Single().Aging0Amount);

            var openDental = new List<ArDTO> { Ar(100, 20, 5, 1, 126, 0), Ar(0, 0, 0, 0, -35, 0), Ar(0, 0, 0, 0, -20, 0) };
            Assert.Equal(20, ARManager.CalculateODArCurrent(openDental).Single().Aging30Amount);
            Assert.Equal(-55, ARManager.CalculateODArCredit(openDental).Single().Aging0Amount);
        }

        [Fact]
        public void HygieneAppointmentsAreFoundByCodeReasonOrHygienist()
        {
            var appointments = new List<AppointmentDTO>
            {
                new AppointmentDTO { ProcCode2 = "D1110.1" },
                new AppointmentDTO { ApptReason = "Recall visit" },
                new AppointmentDTO { ApptReason = "Perio scaling recall" },
                new AppointmentDTO { ApptReason = "Crown seat", PMProviderID = "7" },
            };
            appointments.CheckHygAppointmentsWithReasons();
            Assert.Equal(new[] { true, true, false, false }, appointments.Select(a => a.HygieneAppt));

            appointments.CheckHygAppointmentsWithProviders(new List<string> { "7" });
            Assert.True(appointments[3].HygieneAppt);
        }

        [Fact]
        public void PatientStatusAndGenderAreConverted()
        {
            var patients = new List<PatientDTO> { new PatientDTO { PatStatus = 0 }, new PatientDTO { PatStatus = 2 } };
            PatientManager.ConvertODPatStatus(patients);
            Assert.Equal(new int?[] { 1, 3 }, patients.Select(p => p.PatStatus));

            patients = new List<PatientDTO>
            {
                new PatientDTO { GenderString = "M", PatStatusString = "A" },
                new PatientDTO { GenderString = "F", PatStatusString = "I" },
                new PatientDTO { GenderString = "U", PatStatusString = "N" },
            };
            PatientManager.ConvertESGender(patients);
            PatientManager.ConvertESPatStatus(patients);
            Assert.Equal(new int?[] { 1, 2, null }, patients.Select(p => p.Gender));
            Assert.Equal(new int?[] { 1, 3, 2 }, patients.Select(p => p.PatStatus));
        }

        [Fact]
        public void ReferralTypesMarkNonPersonAndInternalReferrers()
        {
            var openDental = new List<ReferralDTO> { new ReferralDTO { PMReferredByType = 1, PMReferralActType = 0 }, new ReferralDTO { PMReferredByType = 0, PMReferralActType = 1 } };
            ReferralManager.ConvertRefTypesOD(openDental);
            Assert.Equal(new int?[] { 555, 1 }, openDental.Select(r => r.PMReferredByType));
            Assert.All(openDental, r => Assert.Equal(0, r.PMReferralActType));

            var eaglesoft = new List<ReferralDTO> { new ReferralDTO { ProviderID = "DR1" }, new ReferralDTO { OtherReferralID = 4, Note = "NONP: web" }, new ReferralDTO { PMReferredByType = 9 } };
            ReferralManager.FillESReferredByTypes(eaglesoft);
            Assert.Equal(new int?[] { 2, 555, 9 }, eaglesoft.Select(r => r.PMReferredByType));
        }

        [Fact]
        public void RecallIntervalsTakeTheLargestUnitSet()
        {
            var types = new[] { 6 << 16, 1 << 24, 26 << 8, 10 }.Select(i => new RecallTypeDTO { IntervalInt = i }).ToList();
            RecallTypeManager.ConvertIntervalOD(types);
            Assert.Equal(new[] { "Month 6", "Year 1", "Week 26", "Day 10" }, types.Select(t => t.IntervalType + " " + t.IntervalValue));
        }

        [Fact]
        public void FeeSchedulesGetTheirAdaCodes()
        {
            var fees = new List<FeeScheduleDTO> { new FeeScheduleDTO { ProcCode = "1" }, new FeeScheduleDTO { ProcCode = "99" } };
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
            foreach (var system in expected)
            {
                IoCContainer.RegisterAllTypes((int)system.Key);
                Assert.IsType(system.Value, IoCContainer.BaseContainer.Resolve<IDental>());
                using (var service = IoCContainer.BaseContainer.Resolve<IServiceUpload>()) Assert.IsType<UploadData>(service);
            }
        }

        [Fact]
        public void AnOfficeWhoseStoredConnectionFailsIsSentToSettings()
        {
            IoCContainer.RegisterServiceType();
            StandIn.ResetUploadService(state => { StandIn.OpenDentalOffice(state); state["Offices"][0]["ConnString"] = "server=localhost;userid=root;password=;database=nope"; });
            var values = new OfficeValuesDTO();
            Assert.Equal(ControlsEnum.SETTINGS_CONTROL, OfficeHelper.InitializeOffice(StandIn.OfficeId.ToString(), values));
            Assert.False(values.OfficeData.IsSetup);
            Assert.True(values.OfficeData.Updated);
            Assert.Null(values.ClientData);

            StandIn.ResetUploadService(StandIn.OpenDentalOffice);
            Assert.Equal(ControlsEnum.MAIN_CONTROL, OfficeHelper.InitializeOffice(StandIn.OfficeId.ToString(), values));
            Assert.Equal("Maple Street Dental", values.ClientData.ClientName);
        }
    }
}
