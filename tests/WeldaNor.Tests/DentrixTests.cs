/*
 * End-to-end tests for the Dentrix G5/G6 and G6.2 systems. One test drives the adapter directly:
 * it extracts each record kind, uploads it, then reads back the records StandIn holds and checks
 * their fields. The other two go through SettingsControl and MainControl, using a connection
 * string found from the install folder or typed by hand. Both G5/G6 extraction tests need
 * RunDxCreateUser to succeed before any connection is opened. Every test starts by resetting the
 * service state and settings through StandIn.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using WeldaNor.Business.Support;
using WeldaNor.UI;
using Xunit;
using static WeldaNor.Business.Support.Enums;

namespace WeldaNor.Tests
{
    [Collection("machine")]
    public class DentrixTests
    {
        /// <summary>
        /// The G6.2 test uses this string as typed. It also makes a failing copy by changing only
        /// the user id.
        /// </summary>
        public const string TypedConnection = "DSN=c-treeACE ODBC Driver;UID=YOUR_UID;PWD=YOUR_PASSWORD";

        /// <summary>
        /// Extracts from the stand-in c-treeACE database as a G5/G6 office with hygienists found by
        /// provider and the Standard fee schedule, and uploads into the stand-in service.
        /// </summary>
        [Fact]
        public async Task UploadsTheOfficesRecordsThroughTheAdapter()
        {
            Assert.True(UI.Support.DentrixHelper.RunDxCreateUser());
            // Appointment reasons are turned off, so hygiene flags come from codes and providers.
            // Fees are read from the schedule named "Standard".
            var dental = await StandIn.Adapter(PMSIds.DentrixG5_G6, DentrixHelper.GetConnectionString_G5_G6(), useApptReasons: false, feeScheduleName: "Standard");

            // Each extract is awaited before its upload starts. The records are only inspected
            // after all eight kinds are uploaded.
            await dental.UploadAppointmentAsync(await dental.ExtractAppointmentList(), new Progress<int>());
            await dental.UploadProcedureAsync(await dental.ExtractProcedureList(), new Progress<int>());
            await dental.UploadPaymentAsync(await dental.ExtractPaymentList(), new Progress<int>());
            await dental.UploadInsurancePaymentAsync(await dental.ExtractInsurancePaymentList(), new Progress<int>());
            await dental.UploadAdjustmentAsync(await dental.ExtractAdjustmentList(), new Progress<int>());
            await dental.UploadPatientAsync(await dental.ExtractPatientList(), new Progress<int>());
            await dental.UploadReferralAsync(await dental.ExtractReferralList(), new Progress<int>());
            await dental.UploadProviderAsync(await dental.ExtractProviderList(), new Progress<int>());

            // The lookup uses Single, so it fails if a PMID appears more than once within one
            // record kind.
            JObject Record(string kind, string pmid) => (JObject)StandIn.Records(kind).Single(r => (string)r["PMID"] == pmid);

            // Broken appointments are read whatever their date; each code slot gives its ADA code.
            Assert.Equal(new[] { "5001", "5002", "5003", "5004" }, StandIn.Records("AppointmentData").Select(r => (string)r["PMID"]).OrderBy(p => p));
            // Appointment 5001 carries D0120 and D1110 in its first two code slots and is a
            // hygiene visit. Appointment 5002 is not.
            Assert.Equal(new object[] { "D0120", "D1110", true, false }, new object[] {
                (string)Record("AppointmentData", "5001")["ProcCode1"], (string)Record("AppointmentData", "5001")["ProcCode2"],
                (bool)Record("AppointmentData", "5001")["HygieneAppt"], (bool)Record("AppointmentData", "5002")["HygieneAppt"] });
            // Appointment 5004 comes through with 1 January 1900 as its created date.
            Assert.Equal(new DateTime(1900, 1, 1), (DateTime)Record("AppointmentData", "5004")["PMCreatedDate"]);
            // The provider with id HYG1 is marked as a hygienist and DDS1 is not.
            Assert.Equal(new object[] { "HYG1", true, false }, new object[] { (string)Record("ProviderData", "HYG1")["PMID"],
                (bool)Record("ProviderData", "HYG1")["IsHygienist"], (bool)Record("ProviderData", "DDS1")["IsHygienist"] });

            // A procedure charted into an appointment's code slot is linked to that appointment.
            Assert.Equal(new[] { "1001", "1002", "1003", "1004" }, StandIn.Records("ProcedureData").Select(r => (string)r["PMID"]).OrderBy(p => p));
            // Procedures are listed in PMID order: 1001 links to 5001, 1002 to no appointment, and
            // 1003 and 1004 to 5002 and 5003.
            Assert.Equal(new[] { "5001", null, "5002", "5003" }, StandIn.Records("ProcedureData").OrderBy(r => (string)r["PMID"]).Select(r => (string)r["PMApptID"]));
            // Standard_Fee is the fee from the "Standard" schedule, so the two procedures here get
            // 55 and 95.
            Assert.Equal(new object[] { 55.0, 95.0, 105 }, new object[] { (double)Record("ProcedureData", "1001")["Standard_Fee"],
                (double)Record("ProcedureData", "1002")["Standard_Fee"], (int)Record("ProcedureData", "1004")["ChartStatus"] });

            // A payment whose type has no name gets "Unknown".
            Assert.Equal(new[] { "Cash", "Check", "Unknown" }, StandIn.Records("PaymentData").Select(r => (string)r["PayType"]).OrderBy(t => t));
            // Insurance payment 1201 splits into 80 paid by the primary carrier and 10 by the
            // secondary.
            Assert.Equal(new[] { 80.0, 10 }, new[] { "PrInsPaidAmount", "ScInsPaidAmount" }.Select(k => (double)Record("InsPaymentData", "1201")[k]));
            Assert.Equal(new[] { "Collection Adjustment", "Courtesy Discount" }, StandIn.Records("AdjustmentData").Select(r => (string)r["Description"]).OrderBy(d => d));

            // The fourth patient has -1 as its carrier id rather than null.
            Assert.Equal(new int?[] { 11, 11, 12, -1 }, StandIn.Records("PatientData").OrderBy(r => (string)r["PMID"]).Select(r => (int?)r["PMInsCarrierID"]));
            // A patient with two providers gets both ids joined with a comma and a space.
            Assert.Equal(new object[] { "DDS1, HYG1", new DateTime(1900, 1, 1) }, new object[] {
                (string)Record("PatientData", "1")["PMProviderID"], (DateTime)Record("PatientData", "4")["FirstVisitDate"] });

            // Referral 1 comes from a person and referral 2 from a clinic. Each gets a different
            // referred-by type and its own source name.
            Assert.Equal(new object[] { 2, "Rob Ross", 555, "Sunrise Clinic" }, new object[] {
                (int?)Record("ReferralData", "1")["PMReferredByType"], (string)Record("ReferralData", "1")["Source"],
                (int?)Record("ReferralData", "2")["PMReferredByType"], (string)Record("ReferralData", "2")["Source"] });
        }

        [Fact]
        public void SetsUpG5G6FromTheInstallFolder()
        {
            // The office must already be registered, and the scheduler is turned off, so the
            // settings view opens first without a scheduled run.
            StandIn.ResetUploadService(state => state["Offices"][0]["IsRegistered"] = true);
            StandIn.WriteSettings(StandIn.OfficeId.ToString(), schedulerEnabled: false);
            // The install folder lives under StandIn.Root. The next lines expect the path box to
            // show it once the first system is selected.
            var install = Path.Combine(StandIn.Root, "stubs", "Dentrix", "Install");
            using (var ui = Ui.Start())
            {
                var settings = ui.View<SettingsControl>(ControlsEnum.SETTINGS_CONTROL);
                ui.Do(() => Ui.Part<ComboBox>(settings, "dentalSystemsDropDown").SelectedIndex = 0);
                Assert.Equal(install, ui.Do(() => Ui.Part<TextBox>(settings, "txtPMSPath").Text));
                // The fee schedule list starts with "Please select...", so index 2 is "Delta PPO",
                // which is the name saved for the client.
                Assert.Equal(new[] { "Please select...", "Standard", "Delta PPO" }, ui.SetUp(settings, null, 2));
                // Setup saves the office with G5/G6's own connection string and the install folder
                // as its path.
                Assert.Equal(new object[] { true, 2, DentrixHelper.GetConnectionString_G5_G6(), install, "Delta PPO" }, new object[] {
                    (bool)StandIn.Office["IsSetup"], (int)StandIn.Office["PMSID"], (string)StandIn.Office["ConnString"],
                    (string)StandIn.Office["PMSPath"], (string)StandIn.Client["FeeScheduleName"] });
                Assert.Same(ui.View<MainControl>(ControlsEnum.MAIN_CONTROL), ui.Front);
            }
        }

        /// <summary>
        /// Without the vendor's key file the G6.2 connection string is typed by hand; a wrong one
        /// fails the test, the right one sets the office up, and Upload Data reads every extract.
        /// </summary>
        [Fact]
        public void SetsUpG62WithATypedConnectionAndUploads()
        {
            // RunDxCreateUser must succeed first, or neither typed connection can be checked.
            Assert.True(UI.Support.DentrixHelper.RunDxCreateUser());
            StandIn.ResetUploadService(state => state["Offices"][0]["IsRegistered"] = true);
            StandIn.WriteSettings(StandIn.OfficeId.ToString(), schedulerEnabled: false);
            using (var ui = Ui.Start())
            {
                var settings = ui.View<SettingsControl>(ControlsEnum.SETTINGS_CONTROL);
                // Picking G6.2 tries to copy the vendor's key file. Its absence shows the key-copy
                // error message.
                ui.Do(() => Ui.Part<ComboBox>(settings, "dentalSystemsDropDown").SelectedIndex = 1);
                ui.WaitForMessage("Error during copying necessary Dx G6.2 Key!");
                // A string with a wrong user id must fail before the correct string is entered.
                ui.FailConnection(settings, TypedConnection.Replace("YOUR_UID", "nobody"));
                ui.SetUp(settings, TypedConnection, 1);
                Assert.Equal(new object[] { true, 7, TypedConnection }, new object[] {
                    (bool)StandIn.Office["IsSetup"], (int)StandIn.Office["PMSID"], (string)StandIn.Office["ConnString"] });

                ui.Upload(ui.View<MainControl>(ControlsEnum.MAIN_CONTROL));
                // G6.2's code slots hold procedure codes only.
                Assert.Equal(new[] { null, "D1110" }, StandIn.Records("AppointmentData").Where(r => (string)r["PMID"] == "5001")
                    .Select(r => new[] { (string)r["ProcCode1"], (string)r["ProcCode2"] }).Single());
                // Record counts after the upload for the kinds that the adapter test above does
                // not check directly.
                Assert.Equal(new[] { 4, 4, 6, 2, 2, 2, 4, 2 }, new[] { "PatientData", "AppointmentData", "FeeSchedules", "ArDataDetails",
                    "AppointmentStatusCodes", "BillingTypeData", "RecallTypeData", "RecallPatientData" }.Select(k => StandIn.Records(k).Count));
            }
        }
    }
}
