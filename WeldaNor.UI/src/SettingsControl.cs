/*
 * Runs the settings screen where an office registers its license key, picks its dental practice
 * management system, tests the connection and saves a standard fee schedule. Each time the control
 * is shown or hidden, LoadSettings rebuilds the controls from the shared OfficeValues.OfficeData
 * and OfficeValues.ClientData. The steps follow a fixed order. Registration unlocks the system
 * fields. Choosing a system fills the path or connection string. A successful connection test
 * stores the setup values, loads the fee schedules and unlocks Save. Save completes the setup,
 * stores the fee schedule and returns to the main control. The Enabled flags set through
 * ToggleUploadFields and ToggleSetupFields enforce this order.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WeldaNor.UI.Support;
using WeldaNor.Business.Support;
using WeldaNor.Business.ClientManagement;
using WeldaNor.Business.DentalManagement;

namespace WeldaNor.UI
{
    public partial class SettingsControl : UserControl
    {
        /// <summary>
        /// InitializeComponent must run first, because the next lines write to versionLabel and
        /// dentalSystemsDropDown, and those fields stay null until the designer code has created
        /// them.
        /// </summary>
        public SettingsControl()
        {
            InitializeComponent();

            versionLabel.Text = string.Format("Version: {0}", Support.SupportMethods.GetCurrentApplicationVersion());
            // The systems are added once, at construction. Later code casts every item to
            // DropBoxPMS, and the designer binds the list to the items' Text and Value members, so
            // any item added here must be a DropBoxPMS or the casts in LoadSettings and the event
            // handlers throw.
            dentalSystemsDropDown.Items.AddRange(Business.Support.SupportMethods.GetSupportedSystems());
        }

        /// <summary>
        /// The override runs on every visibility change, hiding as well as showing, so settings are
        /// read again from OfficeValues each time the screen appears.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Selecting an item in code raises SelectedIndexChanged. Detaching the handler while
            // LoadSettings runs stops the selection handler from clearing fee schedules, disabling
            // Save, copying the G6.2 key or opening the folder dialog when the saved system is
            // restored. A stored connection that fails is logged, and shown when the screen is, and
            // the handler is attached again.
            dentalSystemsDropDown.SelectedIndexChanged -= dentalSystemsDropDown_SelectedIndexChanged;
            try
            {
                LoadSettings();
            }
            catch (Exception ex)
            {
                // A message is passed only while the control is visible. A failure that happens
                // while the control is being hidden is logged with a null message.
                Support.SupportMethods.LogError(ex, Visible ? "Connection error, please make sure your connection string/PMS location is correct." : null);
            }
            // The handler is attached again after the try/catch, so it comes back whether
            // LoadSettings succeeded or threw. Because it is always removed first, repeated
            // visibility changes never stack duplicate subscriptions.
            dentalSystemsDropDown.SelectedIndexChanged += dentalSystemsDropDown_SelectedIndexChanged;
        }

        /// <summary>
        /// The notice appears only when office data exists, setup is not complete and the Updated
        /// flag is set. That is the same state in which the Save button calls
        /// ClientManager.CompleteSetup again.
        /// </summary>
        private void SettingsControl_Load(object sender, EventArgs e)
        {
            // display to user if Dental System changed properly
            if (OfficeValues.OfficeData != null && !OfficeValues.OfficeData.IsSetup && OfficeValues.OfficeData.Updated)
            {
                MessageBox.Show("Dental System change is detected. Please complete your setup by selecting appropriate Dental System from dropdown list in settings. In case of a problem, please contact our support.");
            }
        }

        #region [ Events ]

        /// <summary>
        /// Returns to the main control without storing anything. Only a connection test and the
        /// Save button write setup values.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Program.mainForm.ShowControl(Business.Support.Enums.ControlsEnum.MAIN_CONTROL);
        }

        /// <summary>
        /// Hands navigation to the shared main form. Nothing on this screen is saved first.
        /// </summary>
        private void btnAdvanced_Click(object sender, EventArgs e)
        {
            Program.mainForm.ShowControl(Business.Support.Enums.ControlsEnum.ADVANCED_SETTINGS_CONTROL);
        }

        /// <summary>
        /// Dental system dropdown change event
        /// </summary>
        private void dentalSystemsDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Disable fee schedule selection
            feeSchedDropDown.Enabled = false;

            // clear existing fee schedule information
            feeSchedDropDown.DataSource = null;
            // Every new selection empties the fee schedules and disables Save. A connection test
            // must therefore succeed again, reloading the schedules and re-enabling Save through
            // ToggleSetupFields, before anything can be saved.
            updateSaveButton.Enabled = false;
            testConnectionBtn.Enabled = true;

            try
            {
                // The case is chosen by the item's numeric Value compared with the PMSIds ids.
                // testConnectionBtn_Click chooses by the display Text instead, so renaming or
                // adding a system means updating both switches.
                switch (((DropBoxPMS)dentalSystemsDropDown.SelectedItem).Value)
                {
                    case (int)Business.Support.Enums.PMSIds.DentrixG5_G6:

                        DentrixDiagnostics.Record("selection=G5-G6");

                        // enable app folder selection
                        txtPMSPath.Enabled = true;
                        btnPMSPath.Enabled = true;

                        // The detected executable path is used only if ValidateG5Path accepts it.
                        // Otherwise the folder dialog and the path box go to
                        // Support.DentrixHelper.GetDentrixPath, the same call the "..." button
                        // makes.
                        var path = Business.Support.DentrixHelper.GetDentrixExePath();

                        // if the dentrix app path was not found automatically or if path is not valid
                        if (!Business.Support.DentrixHelper.ValidateG5Path(path))
                        {
                            // ask user to select the path manually 
                            Support.DentrixHelper.GetDentrixPath(fbdPMSDataPath, txtPMSPath);
                        }
                        else
                        {
                            txtPMSPath.Text = path;
                        }

                        break;

                    case (int)Business.Support.Enums.PMSIds.DentrixG6_2:

                        DentrixDiagnostics.Record("selection=G6.2-plus");

                        // clear path textbox
                        txtPMSPath.Text = string.Empty;

                        // enable app folder selection
                        txtPMSPath.Enabled = true;

                        // The connection string is asked for only after CopyDxG6_2Key succeeds. If
                        // either step fails, the path box stays empty because it was cleared just
                        // above. DentrixDiagnostics.Record is passed as a callback so the lookup
                        // can add its own diagnostic entries.
                        if (!Support.DentrixHelper.CopyDxG6_2Key())
                        {
                            MessageBox.Show("Error during copying necessary Dx G6.2 Key!");
                        }
                        else
                        {
                            // get connection string path G6.2 and set file location to textbox
                            var connString = Dentrix.GetConnectionString_G6_2(DentrixDiagnostics.Record);
                            if (string.IsNullOrEmpty(connString))
                            {
                                DentrixDiagnostics.Record("selection.connection-string-empty=true");
                                MessageBox.Show("Unable to get the connection string for Dx G6.2!");
                            }
                            else
                            {
                                txtPMSPath.Text = connString;
                            }
                        }

                        break;

                    case (int)Business.Support.Enums.PMSIds.EagleSoftv17:

                        // enable app folder selection
                        txtPMSPath.Enabled = true;

                        // Eaglesoft v17 and Open Dental get fixed default connection strings. The
                        // box stays enabled so the string can be edited before the connection test
                        // reads it.
                        txtPMSPath.Text = "Data Source=DENTAL;DatabaseName=DENTSERV;UID=dba;PWD=sql;ASTART=No;LINKS=TCPIP;";

                        break;

                    case (int)Business.Support.Enums.PMSIds.EagleSoftv18:

                        // clear path textbox
                        txtPMSPath.Text = string.Empty;

                        // enable app folder selection
                        txtPMSPath.Enabled = true;

                        // get connection string path
                        txtPMSPath.Text = EagleSoft.GetConnectionStringV18();

                        // Eaglesoft v18 gets its connection string from
                        // EagleSoft.GetConnectionStringV18. Whatever that returns is shown as it
                        // is, and the test button reads it back from the box.
                        break;

                    case (int)Business.Support.Enums.PMSIds.OpenDental:

                        // enable app folder selection
                        txtPMSPath.Enabled = true;

                        txtPMSPath.Text = "server=localhost;userid=root;password=;database=demo";

                        break;
                }
            }
            catch (Exception ex)
            {
                // A failure in any branch is written to the diagnostics and logged with a message
                // for the user. Save stays disabled and the test button stays enabled, because
                // those were set before the try.
                DentrixDiagnostics.Exception("selection", ex);
                Support.SupportMethods.LogError(ex, "Error during PMS selection, please check your PMS Settings.");
            }
        }

        private void btnPMSPath_Click(object sender, EventArgs e)
        {
            // Reuses the folder selection from the G5/G6 branch, so the user can pick a different
            // folder at any time while the button is enabled.
            Support.DentrixHelper.GetDentrixPath(fbdPMSDataPath, txtPMSPath);
        }

        private void registerKeyButton_Click(object sender, EventArgs e)
        {
            try
            {
                Guid guid;
                // The format is checked before any file or network work is done. Guid.TryParse
                // accepts several layouts, so 32 hex digits without dashes pass as well as the
                // dashed form.
                if (!Guid.TryParse(officeKeyTxtBox.Text, out guid))
                {
                    MessageBox.Show("That doesn't appear to be a valid Office License Key." + Environment.NewLine + 
                        "You should have received an email with your Office License Key." + Environment.NewLine +
                        "It's easiest to copy & paste the key from your email into the Office License Key area." ,
                        "Incorrect Office License Key");
                    return;
                }

                // check if user can read/write to the settings file
                if (!Business.Support.SupportMethods.CheckSettingsFileAccess())
                {
                    MessageBox.Show(string.Format("Current user does not have permission to read/write settings file; {0}", Business.Support.SupportMethods.SettingsFilePath));
                    return;
                }

                // The key box stays disabled after success, and ToggleUploadFields reads that
                // state. It is enabled again only on "notfound" or on an exception.
                officeKeyTxtBox.Enabled = false;
                this.Cursor = Cursors.WaitCursor;

                // RegisterClient answers with a status string. A string that matches none of the
                // cases shows no message and only resets the cursor below.
                switch (ClientManager.RegisterClient(guid, Business.Support.DentrixHelper.GetExternalIP(), System.Environment.MachineName, Business.Support.DentrixHelper.GetProcessorID()))
                {
                    case "success":
                    case "alreadyregistered":

                        registerKeyButton.Enabled = false;

                        lblKeyStatus.Text = "Office Key Is Registered";

                        RegisterInfoLabel.Text = string.Empty;

                        // The folder is created before the file, and the file before the key is
                        // written. The key is saved as the text typed in the box, not as the
                        // parsed Guid.
                        Business.Support.SupportMethods.CreateSettingsFolder();
                        Business.Support.SupportMethods.CreateSettingsFile();
                        Business.Support.SupportMethods.SaveSettingsToFile(officeKeyTxtBox.Text);

                        // refresh the settings by loading again from global DB
                        Support.SupportMethods.InitializeDMUpload();

                        // A disabled office stops here, after the banner has been cleared but
                        // before ToggleUploadFields, so the system fields keep their previous
                        // state.
                        if (OfficeValues.ClientData != null && OfficeValues.ClientData.IsDisabled)
                        {
                            MessageBox.Show("Your Office has been disabled!");
                            break;
                        }

                        // The key box is disabled and the test button becomes enabled, so this
                        // call enables the system fields while keeping the fee schedule and Save
                        // disabled until a connection test passes.
                        ToggleUploadFields(true);
                        MessageBox.Show("Office License Key successfully registered!");

                        break;

                    case "notfound":
                        officeKeyTxtBox.Enabled = true;
                        MessageBox.Show("This Office License Key was not found in our system. You must enter the correct Office License Key (including dashes) as you received it." + Environment.NewLine +
                            "Tip: You can copy & paste your Office License Key from the registration email you received.");
                        break;

                    case "saveerror":
                        MessageBox.Show("There was an error saving to the database. Please try again.");
                        break;

                    case "unknown":
                        MessageBox.Show("Unknown error. Please contact support to resolve.");
                        break;
                }


                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                officeKeyTxtBox.Enabled = true;
                this.Cursor = Cursors.Default;
                Support.SupportMethods.LogError(ex, "An error occured during registration, we'll contact you asap.");
            }
        }

        private void testConnectionBtn_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The system is chosen by display text. With nothing selected, SelectedItem is
                // null, reading Text throws, and the catch below logs a connection error.
                var pms = ((DropBoxPMS)dentalSystemsDropDown.SelectedItem).Text;
                var connString = "";

                switch (pms)
                {
                    case "Dentrix G5/G6":

                        DentrixDiagnostics.Record("test=G5-G6");

                        // For G5/G6 only, the CreateUser tool runs first. This is the only case
                        // that leaves the switch with break and continues after it; every other
                        // case returns inside the switch.
                        if (!Support.DentrixHelper.RunDxCreateUser())
                        {
                            this.Cursor = Cursors.Default;
                            MessageBox.Show("Error during running CreateUser tool!");
                            return;
                        }

                        break;

                    case "Dentrix G6.2 and above":

                        DentrixDiagnostics.Record("test=G6.2-plus");

                        connString = txtPMSPath.Text;
                        // The record notes only whether a connection string is present, never its
                        // content.
                        DentrixDiagnostics.Record("test.G6.2.connection-string-present=" + (!string.IsNullOrWhiteSpace(connString)).ToString());
                        Dentrix.TestConnection(connString);
                        DentrixDiagnostics.Record("test.G6.2.odbc-open=true");

                        // These steps run only if TestConnection did not throw. They store the
                        // setup values, load the fee schedules, and lock the path and test button
                        // through ToggleSetupFields(false), which also enables Save.
                        ClientManager.SetOfficeSetupValues(OfficeValues.OfficeData, (int)Business.Support.Enums.PMSIds.DentrixG6_2, connString);
                        feeSchedDropDown.DataSource = Dentrix.GetFeeSchedules(connString);
                        feeSchedDropDown.Enabled = true;
                        ToggleSetupFields(false);
                        this.Cursor = Cursors.Default;
                        MessageBox.Show("Connection is successful!");
                        return;
                    case "Eaglesoft v17":
                    case "Eaglesoft v18 and above":

                        connString = txtPMSPath.Text;

                        EagleSoft.TestConnection(connString);

                        // Both Eaglesoft versions share one case, and the id is picked by
                        // comparing the text. For example, "Eaglesoft v18 and above" is not
                        // "Eaglesoft v17", so EagleSoftv18 is stored.
                        ClientManager.SetOfficeSetupValues(OfficeValues.OfficeData,
                            pms.Equals("Eaglesoft v17")
                                ? (int)Business.Support.Enums.PMSIds.EagleSoftv17
                                : (int)Business.Support.Enums.PMSIds.EagleSoftv18, connString);
                        feeSchedDropDown.DataSource = EagleSoft.GetFeeSchedules(connString);
                        feeSchedDropDown.Enabled = true;
                        ToggleSetupFields(false);
                        this.Cursor = Cursors.Default;
                        MessageBox.Show("Connection is successful!");
                        return;
                    case "Open Dental":

                        connString = txtPMSPath.Text;

                        OpenDental.TestConnection(connString);
                        ClientManager.SetOfficeSetupValues(OfficeValues.OfficeData, (int)Business.Support.Enums.PMSIds.OpenDental, connString);
                        feeSchedDropDown.DataSource = OpenDental.GetFeeSchedules(connString);
                        feeSchedDropDown.Enabled = true;
                        ToggleSetupFields(false);
                        this.Cursor = Cursors.Default;
                        MessageBox.Show("Connection is successful!");
                        return;
                    // Text that matches no case tests nothing and stores nothing.
                    default:
                        this.Cursor = Cursors.Default;
                        return;
                }

                // establish file based G5-G6 connection
                connString = Business.Support.DentrixHelper.GetConnectionString_G5_G6();
                DentrixDiagnostics.Record("test.G5-G6.connection-string-present=" + (!string.IsNullOrWhiteSpace(connString)).ToString());
                Dentrix.TestConnection(connString);
                DentrixDiagnostics.Record("test.G5-G6.odbc-open=true");

                // set settings and get fee schedules
                ClientManager.SetOfficeSetupValues(OfficeValues.OfficeData, (int)Business.Support.Enums.PMSIds.DentrixG5_G6, connString, txtPMSPath.Text);
                feeSchedDropDown.DataSource = Dentrix.GetFeeSchedules(connString);
                feeSchedDropDown.Enabled = true;
                ToggleSetupFields(false);
                this.Cursor = Cursors.Default;
                MessageBox.Show("Connection is successful!");
            }
            catch (Exception ex)
            {
                // On failure the enabled states are left as they were, so Save stays locked until
                // a test succeeds.
                DentrixDiagnostics.Exception("connection-test", ex);
                this.Cursor = Cursors.Default;
                Support.SupportMethods.LogError(ex, "Connection error, please make sure your connection string/PMS location is correct.");
            }
        }

        private void updateSaveButton_Click(object sender, EventArgs e)
        {
            try
            {
               this.Cursor = Cursors.WaitCursor;

                // if this is the first time customer saving the settings, or if we are updating the settings
                if (!OfficeValues.OfficeData.IsSetup || (OfficeValues.OfficeData.Updated))
                {
                    // Setup is completed only on first setup or after the Updated flag is set. A
                    // false result is thrown into the catch, so the fee schedule is not saved.
                    // InitializeDMUpload then reloads OfficeValues, so the lines below use the
                    // refreshed data.
                    if (!ClientManager.CompleteSetup(OfficeValues.OfficeData))
                    {
                        throw new Exception("Couldn't complete Office Setup!");
                    }
                    // refresh the settings by loading again from global DB
                    Support.SupportMethods.InitializeDMUpload();
                }

                // Index 0 is stored as an empty string, meaning no schedule. Any other index
                // stores the text of its SelectedValue; for example, index 2 saves that entry's
                // value.
                string feeScheduleValue = feeSchedDropDown.SelectedIndex == 0 ? string.Empty : feeSchedDropDown.SelectedValue.ToString();

                // A failed save is thrown into the catch, so ClientData.FeeScheduleName is updated
                // only after the database save succeeds.
                if (ClientManager.SaveFeeSchedule(OfficeValues.OfficeData.OfficeID, feeScheduleValue) == false)
                {
                    throw new Exception("Error saving Fee Schedule!");
                }

                // assign new values to main client object
                OfficeValues.ClientData.FeeScheduleName = feeScheduleValue;

                ToggleFeeSchedBorderColor(true);

                // fee schedule saved successfully!
                this.Cursor = Cursors.Default;

                MessageBox.Show("Setup is successful!");

                // After a successful save, Save is disabled again and the main control is shown.
                // When this screen is shown again, LoadSettings finds the stored name with
                // FindStringExact.
                updateSaveButton.Enabled = false;


                Program.mainForm.ShowControl(Business.Support.Enums.ControlsEnum.MAIN_CONTROL);
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                Support.SupportMethods.LogError(ex, "An error occured during saving process, we'll contact you asap.");
            }
        }

        #endregion [ Events ]

        /// <summary>
        /// Sets the controls for one of four states: no office data, a key that is not registered,
        /// registered but not set up, and set up. Only the set-up state with a stored PMSID loads
        /// fee schedules, and it reads the database through the stored connection string.
        /// </summary>
        private void LoadSettings()
        {
            if (OfficeValues.OfficeData != null)
            {
                // Office Key code
                if (OfficeValues.OfficeData.IsRegistered)
                {
                    registerKeyButton.Enabled = false;
                    lblKeyStatus.Text = "Office Key Is Registered";
                    // A registered office shows its OfficeID in the locked key box.
                    officeKeyTxtBox.Text = OfficeValues.OfficeData.OfficeID.ToString();
                    officeKeyTxtBox.Enabled = false;

                    if (!OfficeValues.OfficeData.IsSetup)
                    {
                        ToggleUploadFields(true);
                        // Clearing the selection with -1 runs while the caller has the selection
                        // handler detached.
                        dentalSystemsDropDown.SelectedIndex = -1;
                        txtPMSPath.Text = string.Empty;
                    }
                    else
                    {
                        RegisterInfoLabel.Text = string.Empty;
                        RegisterInfoLabel.Visible = false;
                        testConnectionBtn.Enabled = false;

                        if (OfficeValues.OfficeData.PMSID.HasValue)
                        {
                            // FirstOrDefault returns null when no item has the stored PMSID, which
                            // leaves no system selected. The path and fee schedules below are
                            // still loaded.
                            dentalSystemsDropDown.SelectedItem = dentalSystemsDropDown.Items.Cast<DropBoxPMS>().FirstOrDefault(x => x.Value == OfficeValues.OfficeData.PMSID.Value);

                            if (OfficeValues.OfficeData.PMSID == (int)Business.Support.Enums.PMSIds.EagleSoftv18 || OfficeValues.OfficeData.PMSID == (int)Business.Support.Enums.PMSIds.EagleSoftv17)
                            {
                                txtPMSPath.Text = OfficeValues.OfficeData.ConnString;
                                feeSchedDropDown.DataSource = EagleSoft.GetFeeSchedules(OfficeValues.OfficeData.ConnString);
                            }
                            else if (OfficeValues.OfficeData.PMSID == (int)Business.Support.Enums.PMSIds.OpenDental)
                            {
                                txtPMSPath.Text = OfficeValues.OfficeData.ConnString;
                                feeSchedDropDown.DataSource = OpenDental.GetFeeSchedules(OfficeValues.OfficeData.ConnString);
                            }
                            else
                            {
                                // This branch handles G6.2 and every other id, including G5/G6.
                                // The box shows the connection string for G6.2 and the folder path
                                // otherwise, but fee schedules are always read through ConnString.
                                if (OfficeValues.OfficeData.PMSID == (int)Business.Support.Enums.PMSIds.DentrixG6_2)
                                {
                                    txtPMSPath.Text = OfficeValues.OfficeData.ConnString;
                                }
                                else
                                {
                                    txtPMSPath.Text = OfficeValues.OfficeData.PMSPath;
                                }
                                feeSchedDropDown.DataSource = Dentrix.GetFeeSchedules(OfficeValues.OfficeData.ConnString);
                            }


                            // if fee schedule is set
                            if (!string.IsNullOrEmpty(OfficeValues.ClientData.FeeScheduleName))
                            {
                                // FindStringExact returns -1 when no entry matches, which leaves
                                // nothing selected. Setting SelectedIndex can raise the fee
                                // schedule handler, which enables Save, so Save is turned off
                                // right after.
                                feeSchedDropDown.SelectedIndex = feeSchedDropDown.FindStringExact(OfficeValues.ClientData.FeeScheduleName);
                                updateSaveButton.Enabled = false;
                                // Returning here skips the default selection of index 0 below.
                                return;
                            }

                            // if fee schedule is not set, select none by default
                            feeSchedDropDown.SelectedIndex = 0;
                            // Index 0 is the entry the save path stores as no schedule. Save is
                            // disabled again to undo the handler's enable caused by the selection.
                            updateSaveButton.Enabled = false;
                        }
                    }
                }
                else
                {
                    // An office that exists but is not registered keeps all system and fee fields
                    // locked.
                    ToggleUploadFields(false);
                }
            }
            else
            {
                RegisterInfoLabel.Text = "You must register your Office Key";
                ToggleUploadFields(false);
            }
        }

        /// <summary>
        /// Enables or disables the system fields together. The fee schedule and Save are then
        /// derived from the key box and the test button, so a caller must set
        /// officeKeyTxtBox.Enabled before calling.
        /// </summary>
        private void ToggleUploadFields(bool isEnabled)
        {
            if (isEnabled)
            {
                RegisterInfoLabel.Text = "You must setup your Dental System";
            }

            dentalSystemsDropDown.Enabled = isEnabled;
            txtPMSPath.Enabled = isEnabled;
            btnPMSPath.Enabled = isEnabled;
            advancedSettingsButton.Enabled = isEnabled;
            testConnectionBtn.Enabled = isEnabled;

            // Both locks unlock only when the key box is disabled and isEnabled is false. After a
            // registration, ToggleUploadFields(true) enables the test button, so fee and Save stay
            // disabled. For an unregistered key, the key box is enabled, so they stay disabled
            // too.
            if (!officeKeyTxtBox.Enabled && !testConnectionBtn.Enabled)
            {
                feeSchedDropDown.Enabled = true;
                updateSaveButton.Enabled = true;
            }
            else
            {
                feeSchedDropDown.Enabled = false;
                updateSaveButton.Enabled = false;
            }
        }

        /// <summary>
        /// With false this locks the path and test button and enables Save, which is the state
        /// after a successful connection test. With true it reverses all four.
        /// </summary>
        private void ToggleSetupFields(bool isEnabled)
        {
            txtPMSPath.Enabled = isEnabled;
            btnPMSPath.Enabled = isEnabled;            
            testConnectionBtn.Enabled = isEnabled;            
            updateSaveButton.Enabled = !isEnabled;
        }

        private bool ValidateFeeSchedule()
        {
            if (feeSchedDropDown.SelectedIndex == 0)
            {
                return false;
            }

            return true;
        }

        private void ToggleFeeSchedBorderColor(bool valid)
        {
        }

        /// <summary>
        /// Any change of fee schedule enables Save, including changes made in code. That is why
        /// LoadSettings disables Save right after it sets a selection.
        /// </summary>
        private void feeSchedDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateSaveButton.Enabled = true;
        }
    }
}
