/*
 * Checks the program's startup and screens: office key registration, the tray behaviour, the
 * advanced scheduler settings, the start-up update offer, the choice of first view, and the
 * handling of a disabled office or an unreachable upload service. Each test first resets StandIn's
 * upload service and writes local settings, and only then starts the program, so that startup
 * reads the prepared state. Tests that stop the service or overwrite the update manifest restore
 * it in finally blocks, so later tests in the shared collection are not affected.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using WeldaNor.Business.Support;
using WeldaNor.UI;
using WeldaNor.UI.Jobs;
using Xunit;
using static WeldaNor.Business.Support.Enums;

namespace WeldaNor.Tests
{
    [Collection("machine")]
    public class ProgramTests
    {
        /// <summary>
        /// Tries three keys in turn: a malformed one, a well-formed GUID the service does not know,
        /// and the office's own id. Each gets its own message.
        /// </summary>
        [Fact]
        public void RegistersTheOfficeKeyFromTheSettingsScreen()
        {
            StandIn.ResetUploadService();
            // Without an office key the program opens on the settings screen and asks for
            // registration.
            StandIn.WriteSettings(null);
            using (var ui = Ui.Start())
            {
                var settings = ui.View<SettingsControl>(ControlsEnum.SETTINGS_CONTROL);
                Assert.Same(settings, ui.Front);
                Assert.Equal("You must register your Office Key", ui.Do(() => Ui.Part<Label>(settings, "RegisterInfoLabel").Text));

                ui.Do(() => Ui.Part<TextBox>(settings, "officeKeyTxtBox").Text = "not-a-key");
                ui.Click(settings, "registerKeyButton");
                ui.WaitForMessage("That doesn't appear to be a valid Office License Key");

                ui.Do(() => Ui.Part<TextBox>(settings, "officeKeyTxtBox").Text = Guid.NewGuid().ToString());
                ui.Click(settings, "registerKeyButton");
                ui.WaitForMessage("This Office License Key was not found in our system.");

                ui.Do(() => Ui.Part<TextBox>(settings, "officeKeyTxtBox").Text = StandIn.OfficeId.ToString());
                ui.Click(settings, "registerKeyButton");
                ui.WaitForMessage("Office License Key successfully registered!");
                // Registration saves the key where OfficeHelper reads it, so a later start can
                // find it.
                Assert.Equal(StandIn.OfficeId.ToString(), OfficeHelper.GetOfficeKey());
                Assert.True(ui.Do(() => Ui.Part<ComboBox>(settings, "dentalSystemsDropDown").Enabled));
                // The service now records the office as registered, along with the address it was
                // reached from.
                Assert.Equal(new object[] { true, "127.0.0.1" }, new object[] { (bool)StandIn.Office["IsRegistered"], (string)StandIn.Office["IP"] });
            }

            // A second start reads the saved key and shows it as already registered.
            using (var ui = Ui.Start())
            {
                var settings = ui.View<SettingsControl>(ControlsEnum.SETTINGS_CONTROL);
                Assert.Equal("Office Key Is Registered", ui.Do(() => Ui.Part<Label>(settings, "lblKeyStatus").Text));
                Assert.Equal(StandIn.OfficeId.ToString(), ui.Do(() => Ui.Part<TextBox>(settings, "officeKeyTxtBox").Text));
            }
        }
    

        [Fact]
        public void TheTrayHidesAndShowsTheWindow()
        {
            StandIn.ResetUploadService(StandIn.OpenDentalOffice);
            StandIn.WriteSettings(StandIn.OfficeId.ToString(), schedulerEnabled: false);
            using (var ui = Ui.Start())
            {
                Assert.True(ui.Do(() => ui.Form.Visible));
                // The close button hides the window rather than ending the program.
                ui.Click(ui.View<MainControl>(ControlsEnum.MAIN_CONTROL), "closeButton");
                Assert.False(ui.Do(() => ui.Form.Visible));
                // Calls the tray icon's double-click handler directly, with a null sender, and the
                // window shows again.
                ui.Call(ui.Form, "notifyIcon_DoubleClick", null, EventArgs.Empty);
                Assert.True(ui.Do(() => ui.Form.Visible));
                ui.Do(() => ui.Form.Close());
                Assert.False(ui.Do(() => ui.Form.Visible));
            }
        }

        [Fact]
        public void AdvancedSettingsShowAndSaveTheSchedule()
        {
            StandIn.ResetUploadService(StandIn.OpenDentalOffice);
            // The saved schedule means the second Wednesday at 9:15, which is how the dropdowns
            // show it in the next assertion.
            StandIn.WriteSettings(StandIn.OfficeId.ToString(), schedulerEnabled: false, schedule: "0 15 9 ? 1/1 WED#2 *");
            using (var ui = Ui.Start())
            {
                ui.Click(ui.View<MainControl>(ControlsEnum.MAIN_CONTROL), "settingsButton");
                ui.Click(ui.View<SettingsControl>(ControlsEnum.SETTINGS_CONTROL), "advancedSettingsButton");
                var advanced = ui.View<AdvancedSettingsControl>(ControlsEnum.ADVANCED_SETTINGS_CONTROL);
                Assert.Same(advanced, ui.Front);
                Assert.Equal(new object[] { false, "Second", "Wednesday", "9", "15" }, ui.Do(() => new object[] {
                    Ui.Part<CheckBox>(advanced, "schedulerCheckBox").Checked, Ui.Part<ComboBox>(advanced, "weekDropDown").SelectedItem,
                    Ui.Part<ComboBox>(advanced, "dayDropDown").SelectedItem, Ui.Part<ComboBox>(advanced, "hourDropDown").SelectedItem,
                    Ui.Part<ComboBox>(advanced, "minuteDropDown").SelectedItem }));

                ui.Do(() =>
                {
                    Ui.Part<CheckBox>(advanced, "schedulerCheckBox").Checked = true;
                    Ui.Part<ComboBox>(advanced, "weekDropDown").SelectedItem = "Fourth";
                    Ui.Part<ComboBox>(advanced, "dayDropDown").SelectedItem = "Friday";
                    Ui.Part<ComboBox>(advanced, "hourDropDown").SelectedItem = "14";
                    Ui.Part<ComboBox>(advanced, "minuteDropDown").SelectedItem = "45";
                });
                // Saving turns the scheduler on and writes the expression for the fourth Friday at
                // 14:45, built from the four dropdown values.
                ui.Click(advanced, "saveButton");
                ui.WaitForMessage("Scheduler settings are saved.");
                Assert.True(OfficeHelper.IsSchedulerEnabled());
                Assert.Equal("0 45 14 ? 1/1 FRI#4 *", SchedulerHelper.GetScheduledDateExpression());

                ui.Click(advanced, "backButton");
                Assert.Same(ui.View<SettingsControl>(ControlsEnum.SETTINGS_CONTROL), ui.Front);
            }
        }

        [Fact]
        public async Task AStartWithoutTheUploadServiceShowsAndLogsTheError()
        {
            StandIn.ResetUploadService(StandIn.OpenDentalOffice);
            StandIn.WriteSettings(StandIn.OfficeId.ToString(), schedulerEnabled: false);
            // Takes a snapshot of the logged errors so the end of the test can show that the
            // failures added new ones.
            var logged = StandIn.LoggedErrors();
            // The service is stopped before the program starts, so initialization fails and the
            // main view is shown with the error.
            StandIn.StopUploadService();
            try
            {
                using (var ui = Ui.Start())
                {
                    ui.WaitForMessage("Something went wrong during initializing the Application.");
                    Assert.Same(ui.View<MainControl>(ControlsEnum.MAIN_CONTROL), ui.Front);
                    // A confirmed scheduled upload fails too, with no client loaded to write to.
                    Program.isAutoUploadConfirmed = true;
                    // Called with a null context, the job fails because no client was loaded at
                    // the start.
                    await new UploadJob().Execute(null);
                }
                // A start with the upload argument tries to upload at once and reports the
                // failure.
                using (var ui = Ui.Start(Program.UploadArgument))
                {
                    ui.WaitForMessage("Something went wrong with the upload, we'll contact you asap.");
                }
            }
            finally
            {
                // Restarted even when an assertion fails, because later tests in the collection
                // need the service.
                StandIn.StartUploadService();
            }
            Assert.NotEqual(logged, StandIn.LoggedErrors());
        }

        [Fact]
        public void APublishedNewerVersionIsOfferedAtTheStart()
        {
            StandIn.ResetUploadService(StandIn.OpenDentalOffice);
            StandIn.WriteSettings(StandIn.OfficeId.ToString(), schedulerEnabled: false);
            var manifest = "/tmp/weldanor-stubs/update/update.xml";
            var published = File.ReadAllText(manifest);
            File.WriteAllText(manifest, "<update><version>99.0.0.0</version><package>DMUploadSetup.exe</package></update>");
            try
            {
                using (var ui = Ui.Start())
                {
                    ui.WaitForMessage("A new version of DMUpload is available. Install it now?");
                }
            }
            finally
            {
                File.WriteAllText(manifest, published);
            }
        }

        /// <summary>
        /// A registered office that is not set up starts on Settings; one that is set up starts on
        /// Main.
        /// </summary>
        [Theory]
        [InlineData(false, ControlsEnum.SETTINGS_CONTROL)]
        [InlineData(true, ControlsEnum.MAIN_CONTROL)]
        public void TheFirstViewFollowsTheOfficesState(bool setUp, ControlsEnum view)
        {
            StandIn.ResetUploadService(state =>
            {
                state["Offices"][0]["IsRegistered"] = true;
                if (setUp) StandIn.OpenDentalOffice(state);
            });
            StandIn.WriteSettings(StandIn.OfficeId.ToString());
            Assert.Equal(view, WeldaNor.UI.Support.SupportMethods.InitializeDMUpload());
        }

        [Fact]
        public void ADisabledOfficeOpensMainWithTheWarningAndNoJobs()
        {
            // The office is set up, but its client is disabled while the local settings enable the
            // scheduler.
            StandIn.ResetUploadService(state => { StandIn.OpenDentalOffice(state); state["Clients"][0]["Settings"]["IsDisabled"] = true; });
            StandIn.WriteSettings(StandIn.OfficeId.ToString(), schedulerEnabled: true);
            using (var ui = Ui.Start())
            {
                var main = ui.View<MainControl>(ControlsEnum.MAIN_CONTROL);
                Assert.Same(main, ui.Front);
                Assert.Equal(new object[] { "Your Office has been disabled!", false, false }, ui.Do(() => new object[] {
                    Ui.Part<Label>(main, "warningLbl").Text, Ui.Part<Button>(main, "uploadDataButton").Enabled, Ui.Part<Button>(main, "settingsButton").Enabled }));
                // Reads the private static scheduler through reflection: it stays null, so no jobs
                // were registered for the disabled office.
                Assert.Null(typeof(Program).GetField("scheduler", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null));
            }
        }
    }
}
