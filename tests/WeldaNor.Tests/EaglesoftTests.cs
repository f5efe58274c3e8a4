/*
 * End-to-end tests for Eaglesoft v17 and v18. One test runs the v17 adapter's extract and upload
 * pairs and then checks the records StandIn holds. The two UI tests set up each version through
 * SettingsControl, and the v17 one also uploads from MainControl. Appointment providers depend on
 * the appointment list, so appointments are extracted first and passed on. Every test resets the
 * service state and settings through StandIn before it starts.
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
    [Collection("machine")]
    public class EaglesoftTests
    {
        /// <summary>
        /// v17 shows this string by default. The v18 test types it by hand and makes a failing copy
        /// with a different database name.
        /// </summary>
        public const string DefaultConnection = "Data Source=DENTAL;DatabaseName=DENTSERV;UID=dba;PWD=sql;ASTART=No;LINKS=TCPIP;";

        /// <summary>
        /// Extracts from the stand-in SQL Anywhere database as a v17 office with hygienists found
        /// by position and the Office Fees schedule, and uploads into the stand-in service.
        /// </summary>
        [Fact]
        public async Task UploadsTheOfficesRecordsThroughTheAdapter()
        {
            var dental = await StandIn.Adapter(PMSIds.EagleSoftv17, DefaultConnection, useApptReasons: false, feeScheduleName: "Office Fees");

            // The appointment list is kept in a variable because ExtractAppointmentProviderList
            // needs it.
            var appointments = await dental.ExtractAppointmentList();
            await dental.UploadAppointmentAsync(appointments, new Progress<int>());
            await dental.UploadAppointmentProviderAsync(await dental.ExtractAppointmentProviderList(appointments), new Progress<int>());
            await dental.UploadProcedureAsync(await dental.ExtractProcedureList(), new Progress<int>());
            await dental.UploadARCurrentAsync(await dental.ExtractArCurrentList(), new Progress<int>());
            await dental.UploadARCreditAsync(await dental.ExtractArCreditList(), new Progress<int>());
            await dental.UploadARInsuranceAsync(await dental.ExtractArInsuranceList(), new Progress<int>());
            await dental.UploadPaymentAsync(await dental.ExtractPaymentList(), new Progress<int>());
            await dental.UploadAdjustmentAsync(await dental.ExtractAdjustmentList(), new Progress<int>());
            await dental.UploadPatientAsync(await dental.ExtractPatientList(), new Progress<int>());
            await dental.UploadReferralAsync(await dental.ExtractReferralList(), new Progress<int>());
            await dental.UploadWalkoutPaymentAsync(await dental.ExtractWalkoutPaymentList(), new Progress<int>());

            // The lookup uses First, not Single, because a PMID can repeat in some kinds. For
            // example, adjustment 9303 appears twice.
            JObject Record(string kind, string pmid) => (JObject)StandIn.Records(kind).First(r => (string)r["PMID"] == pmid);

            // The first provider and the first four planned services, by time and line.
            Assert.Equal(new[] { "7001", "7002", "7003", "7004" }, StandIn.Records("AppointmentData").Select(r => (string)r["PMID"]).OrderBy(p => p));
            Assert.Equal(new object[] { "D0120", "D1110", "BB2", 60, true, false }, new object[] {
                (string)Record("AppointmentData", "7001")["ProcCode1"], (string)Record("AppointmentData", "7001")["ProcCode2"],
                (string)Record("AppointmentData", "7001")["PMProviderID"], (int)Record("AppointmentData", "7001")["ApptLength"],
                (bool)Record("AppointmentData", "7001")["HygieneAppt"], (bool)Record("AppointmentData", "7002")["HygieneAppt"] });
            Assert.Equal(new DateTime(1900, 1, 1), (DateTime)Record("AppointmentData", "7004")["PMCreatedDate"]);
            // Appointment 7001 lists both of its providers with their minutes, AA1 for 15 and BB2
            // for 60. Each of the other appointments lists one provider.
            Assert.Equal(new[] { "7001 AA1 15", "7001 BB2 60", "7002 AA1 90", "7003 CC3 30" }, StandIn.Records("AppointmentProviders")
                .Select(r => $"{r["PMID"]} {r["PMProviderID"]} {r["ProviderTime"]}").OrderBy(r => r));

            // Posted services and planned services, with chart statuses from the planned status.
            Assert.Equal(new[] { "1 991", "2 990", "3 105", "4 112", "9001 102", "9002 102", "9003 102", "9004 102" },
                StandIn.Records("ProcedureData").Select(r => $"{r["PMID"]} {r["ChartStatus"]}").OrderBy(r => r));
            // Planned service 9001 takes its fee from "Office Fees" and 9002 carries a lab expense
            // of 7. Posted service 4 is tied to treatment plan "1".
            Assert.Equal(new object[] { 55.0, 7.0, "1" }, new object[] { (double)Record("ProcedureData", "9001")["Standard_Fee"],
                (double)Record("ProcedureData", "9002")["LabExpense"], (string)Record("ProcedureData", "4")["PMTreatPlanID"] });

            var current = StandIn.Records("ARCurrentData").Single();
            // Patient balances fall into one row with four aging buckets: 280 current, then 40, 25
            // and 10.
            Assert.Equal(new[] { 280.0, 40, 25, 10 }, new[] { "Aging0Amount", "Aging30Amount", "Aging60Amount", "Aging90Amount" }.Select(k => (double)current[k]));
            // The credit row holds a negative current amount.
            Assert.Equal(-35.0, (double)StandIn.Records("ARCreditData").Single()["Aging0Amount"]);
            var insurance = StandIn.Records("ARInsuranceData").Single();
            // Insurance balances fill only the current and 30-day buckets.
            Assert.Equal(new[] { 25.0, 70, 0, 0 }, new[] { "Aging0Amount", "Aging30Amount", "Aging60Amount", "Aging90Amount" }.Select(k => (double)insurance[k]));

            Assert.Equal(new[] { "9101 Check CC3", "9102 Cash AA1", "9103 Unknown CC3" },
                StandIn.Records("PaymentData").Select(r => $"{r["PMID"]} {r["PayType"]} {r["PMProviderID"]}").OrderBy(r => r));
            // Only payment 9101 counts as a walkout payment.
            Assert.Equal(new[] { "9101" }, StandIn.Records("WalkoutPayment").Select(r => (string)r["PMID"]));

            // Discounts join the adjustments; a voided charge's discount is added back to it.
            Assert.Equal(new[] { "9002 Discount 10", "9301 Professional courtesy -25", "9302 Write Off -5", "9303 Deleted -60", "9303 Deleted Discount 5" },
                StandIn.Records("AdjustmentData").Select(r => $"{r["PMID"]} {r["Description"]} {(double)r["Amount"]}").OrderBy(r => r));

            var patients = StandIn.Records("PatientData").OrderBy(r => (string)r["PMID"]).ToList();
            // The third patient has no gender, and the patients' statuses range from 1 to 3.
            Assert.Equal(new int?[] { 2, 1, null, 1 }, patients.Select(r => (int?)r["Gender"]));
            Assert.Equal(new int?[] { 1, 1, 3, 2 }, patients.Select(r => (int?)r["PatStatus"]));
            // The third patient has -1 as its carrier id.
            Assert.Equal(new int?[] { 10, 11, -1, 12 }, patients.Select(r => (int?)r["PMInsCarrierID"]));
            // The first patient lists two providers joined with a comma and a space.
            Assert.Equal(new object[] { "AA1, BB2", new DateTime(1950, 1, 1) }, new object[] { (string)patients[0]["PMProviderID"], (DateTime)patients[2]["BirthDate"] });

            // Referrals 2 and 3 come from people, with types 0 and 2. Referral 4 comes from a
            // clinic, with type 555.
            Assert.Equal(new[] { "2 0 Amy Adams", "3 2 Alice Ames", "4 555 Sunrise Clinic" },
                StandIn.Records("ReferralData").Select(r => $"{r["PMID"]} {r["PMReferredByType"]} {r["Source"]}").OrderBy(r => r));
        }

        [Fact]
        public void SetsUpV17AndUploadsFromTheProgram()
        {
            StandIn.ResetUploadService(state => state["Offices"][0]["IsRegistered"] = true);
            StandIn.WriteSettings(StandIn.OfficeId.ToString(), schedulerEnabled: false);
            using (var ui = Ui.Start())
            {
                var settings = ui.View<SettingsControl>(ControlsEnum.SETTINGS_CONTROL);
                // Index 2 selects v17, and the path box then shows the default connection string.
                ui.Do(() => Ui.Part<ComboBox>(settings, "dentalSystemsDropDown").SelectedIndex = 2);
                Assert.Equal(DefaultConnection, ui.Do(() => Ui.Part<TextBox>(settings, "txtPMSPath").Text));
                // Index 1 of the fee list is "Office Fees", which is the name saved for the
                // client.
                Assert.Equal(new[] { "Please select...", "Office Fees", "Delta PPO" }, ui.SetUp(settings, null, 1));
                Assert.Equal(new object[] { true, 4, DefaultConnection, "Office Fees" }, new object[] {
                    (bool)StandIn.Office["IsSetup"], (int)StandIn.Office["PMSID"], (string)StandIn.Office["ConnString"], (string)StandIn.Client["FeeScheduleName"] });

                var main = ui.View<MainControl>(ControlsEnum.MAIN_CONTROL);
                // The main control comes to the front once setup finishes, and the upload starts
                // from it.
                Assert.Same(main, ui.Front);
                ui.Upload(main);
                // Record counts after the upload. "PaymentTpes" is the key StandIn uses for
                // payment types.
                Assert.Equal(new[] { 4, 6, 3, 4, 2, 4, 3 }, new[] { "PatientData", "FeeSchedules", "PaymentTpes", "ProcedureDescriptions",
                    "InsCarrierData", "RecallTypeData", "RecallPatientData" }.Select(k => StandIn.Records(k).Count));
            }
        }

        /// <summary>
        /// v18's connection string comes from the vendor's settings component, which is not here:
        /// the selection fails and the string is typed; a wrong one fails the test.
        /// </summary>
        [Fact]
        public void SetsUpV18WithATypedConnection()
        {
            StandIn.ResetUploadService(state => state["Offices"][0]["IsRegistered"] = true);
            StandIn.WriteSettings(StandIn.OfficeId.ToString(), schedulerEnabled: false);
            using (var ui = Ui.Start())
            {
                var settings = ui.View<SettingsControl>(ControlsEnum.SETTINGS_CONTROL);
                // Index 3 selects v18. The selection fails with the PMS settings message, so the
                // string must be typed.
                ui.Do(() => Ui.Part<ComboBox>(settings, "dentalSystemsDropDown").SelectedIndex = 3);
                ui.WaitForMessage("Error during PMS selection, please check your PMS Settings.");
                // A string that names another database must fail before the correct one is
                // entered.
                ui.FailConnection(settings, DefaultConnection.Replace("DENTSERV", "NOSUCHDB"));
                ui.SetUp(settings, DefaultConnection, 2);
                // This time fee schedule index 2 is chosen, so the client saves "Delta PPO".
                Assert.Equal(new object[] { true, 5, DefaultConnection, "Delta PPO" }, new object[] {
                    (bool)StandIn.Office["IsSetup"], (int)StandIn.Office["PMSID"], (string)StandIn.Office["ConnString"], (string)StandIn.Client["FeeScheduleName"] });
                Assert.Same(ui.View<MainControl>(ControlsEnum.MAIN_CONTROL), ui.Front);
            }
        }
    }
}
