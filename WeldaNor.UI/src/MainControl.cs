/*
 * Runs a full office data upload from a WinForms user control and keeps the buttons, warning label
 * and progress display in step with it. A click, or an automatic run at load, takes the
 * isUploading guard, checks for an application update, reloads the office values, and then either
 * sends the user to another control, handles a disabled office, or awaits StartUpload. StartUpload
 * gets an IDental object from UploadManager.InitializeUpload and walks 23 extract-then-upload
 * stages in a fixed order. It drives one bar for the current stage and one for the whole run.
 * Office and client data come from the static OfficeValues and run flags from Program, and all UI
 * changes from the upload go through helpers that move the work onto the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using WeldaNor.Business.ClientManagement;
using WeldaNor.Business.UploadManagement;
using static WeldaNor.Business.Support.Enums;
using WeldaNor.DTO;
using WeldaNor.Interfaces;
using WeldaNor.UI.Support;
using System.Threading;

namespace WeldaNor.UI
{
    public partial class MainControl : UserControl
    {
        /// <summary>
        /// These delegate types match the signatures of the helpers at the end of the class, so
        /// each helper can wrap itself in one and pass it to Invoke.
        /// </summary>
        private delegate void UpdateControlVisibleStateDelegate<T>(T control, bool state) where T : Control;

        private delegate void UpdateControlStateDelegate<T>(T control, bool state) where T : Control;

        private delegate void UpdateControlTextDelegate<T>(T control, string text) where T : Control;

        private delegate void UpdateProgressBarValueDelegate<T>(T control, int value) where T : ProgressBar;

        private delegate void UpdateProgressBarMaxValueDelegate<T>(T control, int value) where T : ProgressBar;

        /// <summary>
        /// Shared busy flag: the click handler reads it to refuse a second run, OnVisibleChanged
        /// reads it to keep both buttons off, and the click handler and StartUpload both set and
        /// clear it.
        /// </summary>
        public bool isUploading = false;

        public MainControl()
        {
            // Builds the child controls and wires the Load and click handlers that are set up in
            // the designer partial.
            this.InitializeComponent();
        }

        private void MainControl_Load(object sender, EventArgs e)
        {
            // Automatic upload runs only when the program was started to upload, the run was
            // confirmed and the office is not known to be disabled; the upload reloads the office
            // before it starts.
            if (Program.startUpload && Program.isAutoUploadConfirmed && OfficeValues.ClientData?.IsDisabled != true)
            {
                // The confirmation is cleared before the upload is started, so a later Load does
                // not start another automatic run without a new confirmation.
                Program.isAutoUploadConfirmed = false;
                // Goes through the click handler rather than StartUpload, so the automatic run
                // gets the same guard, update check, settings reload and failure handling as a
                // click.
                this.uploadDataButton_Click(sender, e);
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // The base call comes first so the VisibleChanged event still fires. After it, the
            // checks run in priority order: a disabled office, then a running upload, then missing
            // setup, then ready.
            base.OnVisibleChanged(e);

            if (OfficeValues.ClientData != null && OfficeValues.ClientData.IsDisabled)
            {
                // Settings is disabled too, so a disabled office leaves no way forward from this
                // control.
                this.uploadDataButton.Enabled = false;
                this.settingsButton.Enabled = false;
                this.warningLbl.Text = "Your Office has been disabled!";
                // The warning follows this control's own Visible value. It shows when the control
                // appears and is hidden when the control is hidden.
                this.warningLbl.Visible = Visible;
            }
            else if (this.isUploading)
            {
                // During an upload both buttons stay off, and the warning label keeps whatever
                // state it already had.
                this.uploadDataButton.Enabled = false;
                this.settingsButton.Enabled = false;
            }
            else if (OfficeValues.OfficeData == null || !OfficeValues.OfficeData.IsSetup)
            {
                // Missing office data, or setup not completed, disables only Upload. Settings is
                // left enabled so the user can finish the setup there.
                this.warningLbl.Text = "Please complete your connection setup by clicking settings button left below.";
                this.uploadDataButton.Enabled = false;
                this.warningLbl.Visible = true;
            }
            else
            {
                // Ready state. Only Upload and the warning are touched here, and the Settings
                // button keeps its current Enabled value.
                this.uploadDataButton.Enabled = true;
                this.warningLbl.Visible = false;
            }
        }

        private void SettingsButton_Click(object sender, EventArgs e)
        {
            // Switches the main form to the settings control and leaves this control's state
            // unchanged.
            Program.mainForm.ShowControl(ControlsEnum.SETTINGS_CONTROL);
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Hides the main form instead of closing it. Hiding neither closes nor disposes the
            // form, so an upload awaited in it can carry on.
            Program.mainForm.Hide();
        }

        /// <summary>
        /// Async void, so nothing above can observe an exception; every failure must be caught
        /// here. The update check comes first, and when an update is found the upload is not run at
        /// all. A click while an upload, or its update check or settings reload, is under way
        /// starts nothing.
        /// </summary>
        private async void uploadDataButton_Click(object sender, EventArgs e)
        {
            if (this.isUploading)
            {
                return;
            }
            // The flag is set before the first await, so a click made during the update check
            // returns at the guard above.
            this.isUploading = true;
            try
            {
                // The update check runs before any office data is read.
                bool updateAvailable = await SupportMethods.CheckForUpdateAsync();
                if (updateAvailable)
                {
                    MessageBox.Show(ConstHelper.UpdateMessage);
                    await SupportMethods.ApplyPendingUpdateAndRestartAsync(allowRelaunch: false, showProgress: true, suppressErrorUI: true);
                    // Returning skips the upload. The finally block still clears the busy flag.
                    return;
                }

                // Reloads the office and client values for the current office ID. The control it
                // returns says where the UI should go, and MAIN_CONTROL means the settings still
                // hold. If OfficeData is null, this line throws a NullReferenceException, and the
                // catch below handles it.
                ControlsEnum control = SupportMethods.InitializeOfficeValues(OfficeValues.OfficeData.OfficeID.ToString());

                if (control != ControlsEnum.MAIN_CONTROL)
                {
                    MessageBox.Show("Your settings have changed. Please complete your settings.");
                    // Switches the main form to the control that InitializeOfficeValues named, for
                    // example the settings screen.
                    Program.mainForm.ChangeUIControl(control);
                }
                else if (OfficeValues.ClientData != null && OfficeValues.ClientData.IsDisabled)
                {
                    this.uploadDataButton.Enabled = false;
                    this.settingsButton.Enabled = false;
                    this.warningLbl.Text = "Your Office has been disabled!";
                    this.warningLbl.Visible = Visible;
                    if (OfficeValues.SchedulerEnabled)
                    {
                        // Scheduled jobs are stopped only when the scheduler is enabled. The
                        // disabled message is then shown over the main form.
                        Program.StopScheduledJobs();
                    }
                    MessageBox.Show(Program.mainForm, "Your Office has been disabled!");
                }
                else
                {
                    await StartUpload();
                    // This message appears only when StartUpload returned without throwing. Any
                    // failure skips it and goes to the catch.
                    MessageBox.Show(Program.mainForm, "Upload has finished.");
                }
            }
            catch (Exception ex)
            {
                // StartUpload rethrows after resetting the UI, so every upload failure ends here
                // and sends the failure email, when the client is loaded, before logging.
                if (OfficeValues.ClientData != null)
                {
                    ClientManager.SendFailedUploadEmail(OfficeValues.ClientData.ClientName, string.Empty, OfficeValues.ClientData.FirmUserEmail, OfficeValues.ClientData.FirmID);
                }
                
                SupportMethods.LogError(ex, "Something went wrong with the upload, we'll contact you asap.");
            }
            finally
            {
                // Runs on every path, including the update return and failures, so a later click
                // or automatic run is never blocked by a stale flag.
                this.isUploading = false;
            }
        }

        /// <summary>
        /// Public and sets isUploading itself, so a caller that skips the click handler still marks
        /// the run as busy. On failure it puts the buttons, indicators and bars back, then rethrows
        /// for the caller to report.
        /// </summary>
        public async Task StartUpload()
        {
            // The two reporters are declared outside the try block so the catch can reset both
            // bars. If a failure comes before they are assigned, they are still null, and the
            // catch checks for that.
            IProgress<int> progress = null;
            IProgress<int> oProgress = null;
            try
            {
                this.isUploading = true;

                this.UpdateControlState(this.uploadDataButton, false);
                this.UpdateControlState(this.settingsButton, false);

                this.UpdateControlVisibleState(this.progressLabel, true);
                this.UpdateControlVisibleState(this.loadingGif, true);

                this.UpdateControlText(this.progressLabel, "Initializing Upload");

                // Progress<int> captures the SynchronizationContext current when it is created and
                // posts each Report to it. Created on the UI thread, its callbacks run there.
                // Created elsewhere, the helpers marshal the update themselves.
                progress = new Progress<int>(value => {
                    this.UpdateProgressBarValue(this.uploadProgress, value);
                });

                // Sets the stage bar's Maximum for each stage. The catch never needs it, so it
                // stays local to the try block.
                IProgress<int> progressMax = new Progress<int>(value => {
                    this.UpdateProgressBarMaxValue(this.uploadProgress, value);
                });

                oProgress = new Progress<int>(value => {
                    this.UpdateProgressBarValue(this.overallProgress, value);
                });

                // The fixed maximum equals the number of stages below. uploadCount reaches 23
                // after the last stage, which fills the bar exactly.
                this.UpdateProgressBarMaxValue(this.overallProgress, 23);

                int uploadCount = 0;

                // The IDental object returned here does every extract and upload call below, in
                // the order written.
                IDental dentalSystem = await UploadManager.InitializeUpload(OfficeValues.OfficeData, OfficeValues.ClientData);

                this.UpdateControlText(this.progressLabel, "Extracting Payment Types");
                List<PaymentTypeDTO> pymTypeObjs = await dentalSystem.ExtractPaymentTypesList();

                // The stage maximum is the item count plus one. For example, 40 payment types
                // gives a maximum of 41, and an empty list still gives a maximum of 1.
                progressMax.Report(pymTypeObjs.Count + 1);

                this.UpdateControlText(this.progressLabel, "Uploading Payment Types");
                await dentalSystem.UploadPaymentTypesAsync(pymTypeObjs, progress);
                // Dropping the reference before the next stage lets the list be garbage-collected
                // if nothing else holds it, so large lists do not pile up across stages.
                pymTypeObjs = null;

                // Resets the stage bar to zero before the next stage reports its new maximum.
                progress.Report(0);

                // The overall bar moves on by one after each stage finishes its upload. After this
                // line it shows 1 of 23.
                oProgress.Report(++uploadCount);
                this.UpdateControlText(this.progressLabel, "Extracting Procedures");
                List<ProcedureDTO> procObjs = await dentalSystem.ExtractProcedureList();

                progressMax.Report(procObjs.Count + 1);

                this.UpdateControlText(this.progressLabel, "Uploading Procedures");
                await dentalSystem.UploadProcedureAsync(procObjs, progress);
                procObjs = null;

                progress.Report(0);

                oProgress.Report(++uploadCount);
                this.UpdateControlText(this.progressLabel, "Extracting Patients");
                List<PatientDTO> patObjs = await dentalSystem.ExtractPatientList();

                progressMax.Report(patObjs.Count + 1);

                this.UpdateControlText(this.progressLabel, "Uploading Patients");
                await dentalSystem.UploadPatientAsync(patObjs, progress);
                patObjs = null;

                progress.Report(0);

                oProgress.Report(++uploadCount);
                this.UpdateControlText(this.progressLabel, "Extracting AR Insurance");
                List<ArDTO> arInsObjs = await dentalSystem.ExtractArInsuranceList();

                progressMax.Report(arInsObjs.Count + 1);

                this.UpdateControlText(this.progressLabel, "Uploading AR Insurance");
                await dentalSystem.UploadARInsuranceAsync(arInsObjs, progress);
                arInsObjs = null;

                progress.Report(0);

                oProgress.Report(++uploadCount);
                this.UpdateControlText(this.progressLabel, "Extracting AR Details");
                List<ARDataDetailDTO> arDtlObjs = await dentalSystem.ExtractArDetailList();

                progressMax.Report(arDtlObjs.Count + 1);

                this.UpdateControlText(this.progressLabel, "Uploading AR Details");
                await dentalSystem.UploadARDetailAsync(arDtlObjs, progress);
                arDtlObjs = null;

                progress.Report(0);

                oProgress.Report(++uploadCount);
                this.UpdateControlText(this.progressLabel, "Extracting AR Currents");
                List<ArDTO> arCurrentObjs = await dentalSystem.ExtractArCurrentList();

                progressMax.Report(arCurrentObjs.Count + 1);

                this.UpdateControlText(this.progressLabel, "Uploading AR Currents");
                await dentalSystem.UploadARCurrentAsync(arCurrentObjs, progress);
                arCurrentObjs = null;

                progress.Report(0);

                oProgress.Report(++uploadCount);
                this.UpdateControlText(this.progressLabel, "Extracting AR Credits");
                List<ArDTO> arCrdObjs = await dentalSystem.ExtractArCreditList();

                progressMax.Report(arCrdObjs.Count + 1);

                this.UpdateControlText(this.progressLabel, "Uploading AR Credits");
                await dentalSystem.UploadARCreditAsync(arCrdObjs, progress);
                arCrdObjs = null;

                progress.Report(0);

                oProgress.Report(++uploadCount); 
                this.UpdateControlText(this.progressLabel, "Extracting Providers");
                List<ProviderDTO> prdObjs = await dentalSystem.ExtractProviderList();

                progressMax.Report(prdObjs.Count +1);

                this.UpdateControlText(this.progressLabel, "Uploading Providers");
                await dentalSystem.UploadProviderAsync(prdObjs, progress);
                prdObjs = null;

                progress.Report(0);

                oProgress.Report(++uploadCount);
                this.UpdateControlText(this.progressLabel, "Extracting Appointments");
                List<AppointmentDTO> appointmentObjs = await dentalSystem.ExtractAppointmentList();

                progressMax.Report(appointmentObjs.Count +1);
                
                this.UpdateControlText(this.progressLabel, "Uploading Appointments");
                // appointmentObjs is not released after this upload, because the next stage builds
                // the appointment provider list from it.
                await dentalSystem.UploadAppointmentAsync(appointmentObjs, progress);

                progress.Report(0);

                oProgress.Report(++uploadCount);
                this.UpdateControlText(this.progressLabel, "Extracting Appointment Providers");
                // The only extract call that takes input: it receives the appointments extracted
                // in the stage before.
                List<ApptProviderDTO> apptProviderObjs = await dentalSystem.ExtractAppointmentProviderList(appointmentObjs);

                progressMax.Report(apptProviderObjs.Count +1);

                this.UpdateControlText(this.progressLabel, "Uploading Appointments Providers");
                await dentalSystem.UploadAppointmentProviderAsync(apptProviderObjs, progress);
                apptProviderObjs = null;
                // Both appointment lists are released only here, once the provider stage that
                // needs them is done.
                appointmentObjs = null;

                progress.Report(0);

                oProgress.Report(++uploadCount);
                this.UpdateControlText(this.progressLabel, "Extracting Appointment Reasons");
                List<ApptReasonDTO> apptReasonObjs = await dentalSystem.ExtractAppointmentReasonList();

                progressMax.Report(apptReasonObjs.Count +1);

                this.UpdateControlText(this.progressLabel, "Uploading Appointment Reasons");
                await dentalSystem.UploadAppointmentReasonAsync(apptReasonObjs, progress);
                apptReasonObjs = null;

                progress.Report(0);

                oProgress.Report(++uploadCount);
                this.UpdateControlText(this.progressLabel, "Extracting Appointment Status");
                List<AppointmentStatusDTO> apptStatusObjs = await dentalSystem.ExtractAppointmentStatusList();

                progressMax.Report(apptStatusObjs.Count +1);

                this.UpdateControlText(this.progressLabel, "Uploading Appointment Status");
                await dentalSystem.UploadAppointmentStatusCodeAsync(apptStatusObjs, progress);
                apptStatusObjs = null;

                progress.Report(0);

                oProgress.Report(++uploadCount);
                this.UpdateControlText(this.progressLabel, "Extracting Insurance Carriers");
                List<InsuranceCarrierDTO> insCarObjs = await dentalSystem.ExtractInsuranceCarrierList();

                progressMax.Report(insCarObjs.Count +1);

                this.UpdateControlText(this.progressLabel, "Uploading Insurance Carriers");
                await dentalSystem.UploadInsuranceCarrierAsync(insCarObjs, progress);
                insCarObjs = null;

                progress.Report(0);

                oProgress.Report(++uploadCount);
                this.UpdateControlText(this.progressLabel, "Extracting Procedure Descriptions");
                List<ProcDescriptionDTO> procDescObjs = await dentalSystem.ExtractProcedureDescriptionList();

                progressMax.Report(procDescObjs.Count +1);

                this.UpdateControlText(this.progressLabel, "Uploading Procedure Descriptions");
                await dentalSystem.UploadProcedureDescriptionAsync(procDescObjs, progress);
                procDescObjs = null;

                progress.Report(0);

                oProgress.Report(++uploadCount);
                this.UpdateControlText(this.progressLabel, "Extracting Payments");
                List<PaymentDTO> pymObjs = await dentalSystem.ExtractPaymentList();

                progressMax.Report(pymObjs.Count +1);

                this.UpdateControlText(this.progressLabel, "Uploading Payments");
                await dentalSystem.UploadPaymentAsync(pymObjs, progress);
                pymObjs = null;

                progress.Report(0);

                oProgress.Report(++uploadCount);
                this.UpdateControlText(this.progressLabel, "Extracting Insurance Payments");
                List<InsurancePaymentDTO> insurancePymObjs = await dentalSystem.ExtractInsurancePaymentList();

                progressMax.Report(insurancePymObjs.Count +1);

                this.UpdateControlText(this.progressLabel, "Uploading Insurance Payments");
                await dentalSystem.UploadInsurancePaymentAsync(insurancePymObjs, progress);
                insurancePymObjs = null;

                progress.Report(0);

                oProgress.Report(++uploadCount);
                this.UpdateControlText(this.progressLabel, "Extracting Walkout Payments");
                List<PaymentDTO> walkOutPymObjs = await dentalSystem.ExtractWalkoutPaymentList();

                progressMax.Report(walkOutPymObjs.Count +1);

                this.UpdateControlText(this.progressLabel, "Uploading Walkout Payments");
                await dentalSystem.UploadWalkoutPaymentAsync(walkOutPymObjs, progress);
                walkOutPymObjs = null;

                progress.Report(0);

                oProgress.Report(++uploadCount);
                this.UpdateControlText(this.progressLabel, "Extracting Adjustments");
                List<AdjustmentDTO> adjustmentObjs = await dentalSystem.ExtractAdjustmentList();

                progressMax.Report(adjustmentObjs.Count +1);

                this.UpdateControlText(this.progressLabel, "Uploading Adjustments");
                await dentalSystem.UploadAdjustmentAsync(adjustmentObjs, progress);
                adjustmentObjs = null;

                progress.Report(0);

                oProgress.Report(++uploadCount);
                this.UpdateControlText(this.progressLabel, "Extracting Referrals");
                List<ReferralDTO> referralObjs = await dentalSystem.ExtractReferralList();

                progressMax.Report(referralObjs.Count +1);

                this.UpdateControlText(this.progressLabel, "Uploading Referrals");
                await dentalSystem.UploadReferralAsync(referralObjs, progress);
                referralObjs = null;

                progress.Report(0);

                oProgress.Report(++uploadCount);
                this.UpdateControlText(this.progressLabel, "Extracting Fee Schedules");
                List<FeeScheduleDTO> feeSchObjs = await dentalSystem.ExtractFeeScheduleList();

                progressMax.Report(feeSchObjs.Count + 1);

                this.UpdateControlText(this.progressLabel, "Uploading Fee Schedules");
                await dentalSystem.UploadFeeScheduleAsync(feeSchObjs, progress);
                feeSchObjs = null;

                progress.Report(0);

                oProgress.Report(++uploadCount);
                this.UpdateControlText(this.progressLabel, "Extracting Recall Types");
                List<RecallTypeDTO> recallTypeObjs = await dentalSystem.ExtractRecallTypeList();

                progressMax.Report(recallTypeObjs.Count + 1);

                this.UpdateControlText(this.progressLabel, "Uploading Recall Types");
                await dentalSystem.UploadRecallTypeAsync(recallTypeObjs, progress);
                recallTypeObjs = null;

                progress.Report(0);

                oProgress.Report(++uploadCount);
                this.UpdateControlText(this.progressLabel, "Extracting Recall Patients");
                List<RecallPatientDTO> recallPatObjs = await dentalSystem.ExtractRecallPatientList();

                progressMax.Report(recallPatObjs.Count + 1);

                this.UpdateControlText(this.progressLabel, "Uploading Recall Patients");
                await dentalSystem.UploadRecallPatientsAsync(recallPatObjs, progress);
                recallPatObjs = null;

                progress.Report(0);

                oProgress.Report(++uploadCount);
                this.UpdateControlText(this.progressLabel, "Extracting Billing Types");
                List<BillingTypeDTO> billTypeObjs = await dentalSystem.ExtractBillingTypeList();

                progressMax.Report(billTypeObjs.Count + 1);

                this.UpdateControlText(this.progressLabel, "Uploading Billing Types");
                await dentalSystem.UploadBillingTypeAsync(billTypeObjs, progress);
                billTypeObjs = null;

                progress.Report(0);

                // This is the 23rd increment, so the overall bar is full before it is reset below.
                oProgress.Report(++uploadCount);

                // Shutdown order after the last stage: hide the indicators, reset the overall bar,
                // clear the busy flag, stamp and save the office data, re-enable the buttons, then
                // send the notification.
                this.UpdateControlVisibleState(this.progressLabel, false);
                this.UpdateControlVisibleState(this.loadingGif, false);

                oProgress.Report(0);
                this.isUploading = false;
                // The version is normalized and written to OfficeData before the save call that
                // receives OfficeData.
                OfficeValues.OfficeData.UploadVersion = SupportMethods.NormalizeUploadVersion(SupportMethods.GetCurrentApplicationVersion());
                // If this save or the notification below throws, the catch resets the UI and
                // rethrows. The click handler then sends the failure email even though every stage
                // had already uploaded.
                await ClientManager.SaveOfficeUploadDates(OfficeValues.OfficeData);

                this.UpdateControlState(this.uploadDataButton, true);
                this.UpdateControlState(this.settingsButton, true);
                // Uses ClientData without a null check. Unlike the click handler's catch, this
                // line expects ClientData to be loaded after a full run.
                await ClientManager.SendUploadNotification(OfficeValues.ClientData.ClientName, string.Empty, OfficeValues.ClientData.FirmUserEmail, OfficeValues.ClientData.FirmID);
            }
            catch (Exception)
            {
                this.isUploading = false;
                // Both reporters must exist before either bar is reset. If only progress was
                // created when the failure happened, neither bar is reset here.
                if (progress != null && oProgress != null)
                {
                    progress.Report(0);
                    oProgress.Report(0);
                }
                
                // The indicators and buttons are reset whether or not the reporters exist. These
                // helpers do not depend on them.
                this.UpdateControlVisibleState(this.progressLabel, false);
                this.UpdateControlVisibleState(this.loadingGif, false);
                this.UpdateControlState(this.uploadDataButton, true);
                this.UpdateControlState(this.settingsButton, true);

                // A bare rethrow keeps the original stack trace for the caller's catch and log.
                throw;
            }
        }

        #region Thread-Safe Update methods

        /// <summary>
        /// Each helper calls itself again through Invoke when on another thread, then sets the
        /// property on the UI thread. Invoke blocks the caller until that is done. The thread is
        /// asked of this control, whose handle exists: Mono answers false for a child whose handle
        /// is not created yet, which would then be created on the calling thread.
        /// </summary>
        private void UpdateControlState<T>(T control, bool state) where T : Control
        {
            if (this.InvokeRequired)
            {
                // The delegate points back at this same generic method with the same T, so the
                // call made through Invoke takes the else branch on the UI thread.
                var d = new UpdateControlStateDelegate<T>(UpdateControlState);
                this.Invoke(d, new object[] { control, state });
            }
            else
            {
                // An Enabled change made here shows up at once, before the upload's next await.
                control.Enabled = state;
            }
        }

        private void UpdateControlVisibleState<T>(T control, bool state) where T : Control
        {
            if (this.InvokeRequired)
            {
                // Same pattern as UpdateControlState, but for Visible. StartUpload uses it for the
                // progress label and the loading image.
                var d = new UpdateControlVisibleStateDelegate<T>(UpdateControlVisibleState);
                this.Invoke(d, new object[] { control, state });
            }
            else
            {
                control.Visible = state;
            }
        }

        private void UpdateControlText<T>(T control, string text) where T : Control
        {
            if (this.InvokeRequired)
            {
                var d = new UpdateControlTextDelegate<T>(UpdateControlText);
                // The text is passed through the object array that Invoke hands on to the
                // re-entered call.
                this.Invoke(d, new object[] { control, text });
            }
            else
            {
                control.Text = text;
            }
        }

        private void UpdateProgressBarMaxValue<T>(T control, int value) where T : ProgressBar
        {
            if (this.InvokeRequired)
            {
                var d = new UpdateProgressBarMaxValueDelegate<T>(UpdateProgressBarMaxValue);
                this.Invoke(d, new object[] { control, value });
            }
            else
            {
                // The stage bar's maximum changes at the start of each stage, through the
                // progressMax reporter. The overall bar's maximum is set once, directly.
                control.Maximum = value;
            }
        }

        private void UpdateProgressBarValue<T>(T control, int value) where T : ProgressBar
        {
            if (this.InvokeRequired)
            {
                var d = new UpdateProgressBarValueDelegate<T>(UpdateProgressBarValue);
                this.Invoke(d, new object[] { control, value });
            }
            else
            {
                // A WinForms ProgressBar throws ArgumentOutOfRangeException when Value falls
                // outside Minimum to Maximum. Control.Invoke carries such an exception back to the
                // calling thread.
                control.Value = value;
            }
        }

        #endregion
    }
}
