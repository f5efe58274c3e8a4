using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WeldaNor.UI;
using static WeldaNor.Business.Support.Enums;

namespace WeldaNor.Tests
{
    /// <summary>
    /// Runs the program as Program.Main starts it, on one UI thread shared by all tests, and
    /// answers its message boxes, noting their texts.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        private static readonly BlockingCollection<Action> uiWork = new BlockingCollection<Action>();
        private static readonly Thread uiThread = StartUiThread();
        private readonly System.Threading.Timer answerer;
        private readonly ManualResetEventSlim ended = new ManualResetEventSlim();
        private static ManualResetEventSlim lastEnded = new ManualResetEventSlim(true);

        public readonly List<string> Messages = new List<string>();
        private readonly HashSet<Form> answered = new HashSet<Form>();
        /// <summary>The answer given to the next message boxes.</summary>
        public DialogResult Answer = DialogResult.No;

        private static Thread StartUiThread()
        {
            var thread = new Thread(() => { foreach (var work in uiWork.GetConsumingEnumerable()) work(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return thread;
        }

        private Ui(string[] args)
        {
            Program.mainForm = null;
            Program.isAutoUploadConfirmed = false;
            // As in a new process, no office is loaded yet.
            OfficeValues.OfficeData = null;
            OfficeValues.ClientData = null;
            uiWork.Add(() =>
            {
                // Under Mono a window of an earlier run can still be sent messages, which throw
                // ObjectDisposedException; they would end this run's message loop.
                Application.ThreadException += IgnoreClosedWindows;
                try { Program.Main(args); }
                finally
                {
                    Application.ThreadException -= IgnoreClosedWindows;
                    // On its own thread: a tray host's answer to the icon's removal comes there.
                    MainForm.notifyIcon?.Dispose();
                    ended.Set();
                }
            });
            answerer = new System.Threading.Timer(_ => AnswerMessageBoxes(), null, 200, 200);
        }

        private static void IgnoreClosedWindows(object sender, ThreadExceptionEventArgs e)
        {
            if (!(e.Exception is ObjectDisposedException)) throw e.Exception;
        }

        /// <summary>Starts the program and waits until it has shown its first view.</summary>
        public static Ui Start(params string[] args)
        {
            if (!lastEnded.Wait(TimeSpan.FromSeconds(30))) throw new TimeoutException("The program before did not end");
            var ui = new Ui(args);
            lastEnded = ui.ended;
            StandIn.WaitFor(() => Program.mainForm != null && Program.mainForm.IsHandleCreated && ui.Do(() =>
                Program.mainForm.controls.Count > 0 && !Application.OpenForms.OfType<SplashScreenLoad>().Any(f => f.Visible)));
            return ui;
        }

        public MainForm Form => Program.mainForm;

        public T Do<T>(Func<T> action) => (T)Form.Invoke(action);
        public void Do(Action action) => Form.Invoke(action);
        public void Post(Action action) => Form.BeginInvoke(action);

        public T View<T>(ControlsEnum view) where T : Control => Do(() => Form.controls.TryGetValue(view, out var control) ? (T)control : null);

        /// <summary>The view in front.</summary>
        public Control Front => Do(() => Form.Controls.Cast<Control>().FirstOrDefault());

        public static T Part<T>(object owner, string name) => (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(owner);

        public void Click(object owner, string button) => Do(() => Part<Button>(owner, button).PerformClick());

        public void Call(object owner, string method, params object[] args) =>
            Do(() => owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args));

        /// <summary>
        /// Tests the settings screen's connection string, typed first when one is given, and saves
        /// the setup with the fee schedule at the index. Returns the fee schedules the test listed.
        /// </summary>
        public string[] SetUp(SettingsControl settings, string typedConnection, int feeSchedule)
        {
            if (typedConnection != null) Do(() => Part<TextBox>(settings, "txtPMSPath").Text = typedConnection);
            Click(settings, "testConnectionBtn");
            WaitForMessage("Connection is successful!");
            var feeSchedules = Do(() => Part<ComboBox>(settings, "feeSchedDropDown").Items.Cast<object>().Select(item => item.ToString()).ToArray());
            Do(() => Part<ComboBox>(settings, "feeSchedDropDown").SelectedIndex = feeSchedule);
            Click(settings, "updateSaveButton");
            WaitForMessage("Setup is successful!");
            return feeSchedules;
        }

        public void FailConnection(SettingsControl settings, string wrongConnection)
        {
            Do(() => Part<TextBox>(settings, "txtPMSPath").Text = wrongConnection);
            Click(settings, "testConnectionBtn");
            WaitForMessage("Connection error, please make sure your connection string/PMS location is correct.");
        }

        /// <summary>Clicks Upload Data, at once as often as asked, and checks that the upload was recorded.</summary>
        public void Upload(MainControl main, int clicks = 1)
        {
            Do(() => { for (var i = 0; i < clicks; i++) Part<Button>(main, "uploadDataButton").PerformClick(); });
            WaitForMessage("Upload has finished.");
            Xunit.Assert.Equal(new object[] { "1.0.0", "NewDataAvailable", true }, new object[] {
                (string)StandIn.Office["UploadVersion"], (string)StandIn.State["Outbox"].Last["Kind"],
                StandIn.Office["DataUploadDate"]?.Type == Newtonsoft.Json.Linq.JTokenType.Date });
        }

        public void WaitForMessage(string text, int seconds = 120) => StandIn.WaitFor(() => { lock (Messages) return Messages.Any(m => m.Contains(text)); }, seconds);

        private void AnswerMessageBoxes()
        {
            var form = Program.mainForm;
            if (form == null || !form.IsHandleCreated || form.IsDisposed) return;
            try
            {
                form.BeginInvoke((Action)(() =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        // Noted once the box's own loop has ended and its window is gone: an end
                        // asked for while that loop still ran would be taken by it, under Mono.
                        if (answered.Add(box))
                        {
                            var text = Part<string>(box, "msgbox_text");
                            box.HandleDestroyed += (sender, e) => { lock (Messages) Messages.Add(text); };
                        }
                        box.DialogResult = Answer;
                    }
                }));
            }
            catch (InvalidOperationException) { }
        }

        /// <summary>
        /// Ends the program's message loop, as the system's shutdown would; message boxes are
        /// answered until it has ended.
        /// </summary>
        public void Dispose()
        {
            Program.StopScheduledJobs();
            if (Form != null && !Form.IsDisposed) Form.BeginInvoke((Action)Application.ExitThread);
            ended.Wait(TimeSpan.FromSeconds(30));
            answerer.Dispose();
            if (!ended.IsSet) throw new TimeoutException("The program did not end");
        }
    }
}
