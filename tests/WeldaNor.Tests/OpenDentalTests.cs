/*
 * Drives the Open Dental adapter and then the whole program against StandIn, and checks the
 * records that StandIn's upload service received. The first test calls each Extract method and
 * passes its result to the matching Upload method. The appointment list is extracted once and
 * reused, because the appointment-provider extraction takes it as input. The second test sets the
 * office up from the settings screen, uploads from the main screen, and then withholds one
 * practice-database table at a time to reach the two error paths.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using WeldaNor.UI;
using Xunit;
using static WeldaNor.Business.Support.Enums;

namespace WeldaNor.Tests
{
    /// <summary>
    /// Sharing the "machine" collection makes xUnit run these tests one at a time with ProgramTests
    /// and ScheduleTests, since all of them reset the same StandIn state and settings.
    /// </summary>
    [Collection("machine")]
    public class OpenDentalTests
    {
        /// <summary>
        /// Extracts from the stand-in practice database and uploads into the stand-in service; the
        /// records show the Open Dental rules: clinic 0 only, AR sums, write-offs among the
        /// adjustments, converted statuses and merged appointment procedures.
        /// </summary>
        [Fact]
        public async Task UploadsTheOfficesRecordsThroughTheAdapter()
        {
            var dental = await StandIn.Adapter(PMSIds.OpenDental, StandIn.OpenDentalConnection);

            var appointments = await dental.ExtractAppointmentList();
            await dental.UploadAppointmentAsync(appointments, new Progress<int>());
            await dental.UploadAppointmentProviderAsync(await dental.ExtractAppointmentProviderList(appointments), new Progress<int>());
            await dental.UploadProcedureAsync(await dental.ExtractProcedureList(), new Progress<int>());
            await dental.UploadARCurrentAsync(await dental.ExtractArCurrentList(), new Progress<int>());
            await dental.UploadARCreditAsync(await dental.ExtractArCreditList(), new Progress<int>());
            await dental.UploadARInsuranceAsync(await dental.ExtractArInsuranceList(), new Progress<int>());
            await dental.UploadAdjustmentAsync(await dental.ExtractAdjustmentList(), new Progress<int>());
            await dental.UploadPatientAsync(await dental.ExtractPatientList(), new Progress<int>());
            await dental.UploadReferralAsync(await dental.ExtractReferralList(), new Progress<int>());

            // Single throws when no record or more than one record has the PMID, so each lookup
            // also asserts that the PMID is unique within its kind.
            JObject Record(string kind, string pmid) => (JObject)StandIn.Records(kind).Single(r => (string)r["PMID"] == pmid);

            // Ordinal ordering of the PMIDs is enough here because all four are single digits.
            Assert.Equal(new[] { "1", "2", "3", "4" }, StandIn.Records("AppointmentData").Select(r => (string)r["PMID"]).OrderBy(p => p));
            // Appointment 1 carries two procedure codes, so its procedures were merged into one
            // appointment record along with the amount of 125 and the hygiene flag.
            Assert.Equal(new object[] { "D0120", "D0274", 125.0, true }, new object[] {
                (string)Record("AppointmentData", "1")["ProcCode1"], (string)Record("AppointmentData", "1")["ProcCode2"],
                (double)Record("AppointmentData", "1")["ApptAmount"], (bool)Record("AppointmentData", "1")["HygieneAppt"] });
            Assert.Equal("2", (string)Record("AppointmentData", "2")["PMProviderID"]);
            Assert.Equal(100, (int)Record("AppointmentData", "4")["ApptStatus"]);
            // Three provider rows across four appointments, so not every appointment yields
            // exactly one provider row.
            Assert.Equal(3, StandIn.Records("AppointmentProviders").Count);

            Assert.Equal(new object[] { 102, 80.0, 55.0 }, new object[] {
                (int)Record("ProcedureData", "3")["ChartStatus"], (double)Record("ProcedureData", "3")["Amount"], (double)Record("ProcedureData", "1")["Standard_Fee"] });
            Assert.Equal(new object[] { 105, "7" }, new object[] { (int)Record("ProcedureData", "4")["ChartStatus"], (string)Record("ProcedureData", "4")["PMTreatPlanID"] });
            Assert.Equal(4, StandIn.Records("ProcedureData").Count);

            var current = StandIn.Records("ARCurrentData").Single();
            // The array is double[] because its first element is 200.0, and the later int literals
            // widen to match the double values read from the record.
            Assert.Equal(new[] { 200.0, 40, 25, 10 }, new[] { "Aging0Amount", "Aging30Amount", "Aging60Amount", "Aging90Amount" }.Select(k => (double)current[k]));
            Assert.Equal(-55.0, (double)StandIn.Records("ARCreditData").Single()["Aging0Amount"]);
            Assert.Equal(new[] { 100.0, 60 }, new[] { "Aging0Amount", "Aging30Amount" }.Select(k => (double)StandIn.Records("ARInsuranceData").Single()[k]));

            // Sorted so the check ignores upload order; the two identical Delta write-off
            // descriptions show that write-offs travel with the adjustments.
            Assert.Equal(new[] { "Courtesy Credit", "Discount", "OD - Write Off - Delta", "OD - Write Off - Delta" },
                StandIn.Records("AdjustmentData").Select(r => (string)r["Description"]).OrderBy(d => d));
            // The record with PMID "w1" is one of those write-offs; its amount is negative.
            Assert.Equal(new object[] { -10.0, "1006" }, new object[] { (double)Record("AdjustmentData", "w1")["Amount"], (string)Record("AdjustmentData", "w1")["OrderX"] });

            // Reading as int? lets an absent or null PatStatus compare as null instead of
            // throwing; the five patients are compared in PMID order.
            Assert.Equal(new int?[] { 1, 1, 1, 3, 2 }, StandIn.Records("PatientData").OrderBy(r => (string)r["PMID"]).Select(r => (int?)r["PatStatus"]));
            Assert.Equal(new int?[] { 1, 555 }, StandIn.Records("ReferralData").OrderBy(r => (string)r["PMID"]).Select(r => (int?)r["PMReferredByType"]));
        }

        [Fact]
        public void SetsUpAndUploadsFromTheProgram()
        {
            // The office starts registered but not set up, so the settings screen is where setup
            // happens.
            StandIn.ResetUploadService(state => state["Offices"][0]["IsRegistered"] = true);
            // Keeps the scheduler off so no scheduled job runs during the test.
            StandIn.WriteSettings(StandIn.OfficeId.ToString(), schedulerEnabled: false);
            using (var ui = Ui.Start())
            {
                var settings = ui.View<SettingsControl>(ControlsEnum.SETTINGS_CONTROL);
                ui.Do(() => Ui.Part<ComboBox>(settings, "dentalSystemsDropDown").SelectedIndex = 4);
                // Picking the entry at index 4 fills the path box with the Open Dental connection
                // string.
                Assert.Equal(StandIn.OpenDentalConnection, ui.Do(() => Ui.Part<TextBox>(settings, "txtPMSPath").Text));
                Assert.Equal(new[] { "Please select...", "Standard", "Delta PPO", "Retired 2015" }, ui.SetUp(settings, null, 1));
                // Setup recorded the office as set up with PMSID 6 and the connection string, and
                // stored the chosen "Standard" fee schedule on the client.
                Assert.Equal(new object[] { true, 6, StandIn.OpenDentalConnection, "Standard" },
                    new object[] { (bool)StandIn.Office["IsSetup"], (int)StandIn.Office["PMSID"], (string)StandIn.Office["ConnString"], (string)StandIn.Client["FeeScheduleName"] });

                var main = ui.View<MainControl>(ControlsEnum.MAIN_CONTROL);
                Assert.Same(main, ui.Front);
                // A second click while the first one's update check is awaited starts nothing.
                ui.Upload(main, clicks: 2);
                // After the upload the office is no longer on its first pull, and the counts show
                // that patients, fee schedules and recall rows all arrived.
                Assert.False((bool)StandIn.Office["FirstDataPull"]);
                Assert.Equal(5, StandIn.Records("PatientData").Count);
                Assert.Equal(6, StandIn.Records("FeeSchedules").Count);
                Assert.Equal(4, StandIn.Records("RecallPatientData").Count);

                // With the recall table withheld the upload fails partway and shows the failure
                // message.
                StandIn.WithoutTable("recall", () =>
                {
                    ui.Click(main, "uploadDataButton");
                    ui.WaitForMessage("Something went wrong with the upload, we'll contact you asap.");
                });
                // Waits for the failure report, which can reach the outbox after the message is
                // already shown.
                StandIn.WaitFor(() => (string)StandIn.State["Outbox"].Last["Kind"] == "FailedUpload");
                // Exactly one NewDataAvailable entry, even though the upload button was clicked
                // twice, shows that the second click started no upload.
                Assert.Equal(new[] { "NewDataAvailable", "FailedUpload" }, StandIn.State["Outbox"].Select(e => (string)e["Kind"]));

                // The settings screen shown while the practice database fails still takes a new choice.
                StandIn.WithoutTable("feesched", () =>
                {
                    // With the fee schedule table withheld, opening settings shows the connection
                    // error instead of the settings screen failing.
                    ui.Click(main, "settingsButton");
                    ui.WaitForMessage("Connection error, please make sure your connection string/PMS location is correct.");
                });
                ui.Do(() => Ui.Part<ComboBox>(settings, "dentalSystemsDropDown").SelectedIndex = 2);
                // Index 2 fills a different connection string, which proves the dropdown still
                // reacts after the error.
                Assert.StartsWith("Data Source=DENTAL;", ui.Do(() => Ui.Part<TextBox>(settings, "txtPMSPath").Text));
            }
        }
    }
}
