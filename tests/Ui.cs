using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs a test on its own UI thread, in a new scratch working folder that the programs' C:\
    /// paths land in, with stubs/ first on PATH and the stand-in devices in devices/.
    /// </summary>
    static class Ui
    {
        public static void Run(Action<string> body)
        {
            string scratch = Path.Combine(Path.GetTempPath(), "tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(scratch);
            string top = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(top, "stubs")))
                top = Path.GetDirectoryName(top);
            string path = Environment.GetEnvironmentVariable("PATH");
            if (!path.StartsWith(Path.Combine(top, "stubs")))
                Environment.SetEnvironmentVariable("PATH", Path.Combine(top, "stubs") + Path.PathSeparator + path);
            Environment.SetEnvironmentVariable("ADB_STUB_DEVICES", Path.Combine(scratch, "devices"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(scratch, "appdata"));
            Environment.CurrentDirectory = scratch;

            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                try { body(scratch); }
                catch (Exception ex) { failure = ex; }
                finally { foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose(); }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(TimeSpan.FromMinutes(2)))
                throw new TimeoutException("The test's window did not return.");
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(scratch, true);
            if (failure != null)
                throw new TargetInvocationException(failure);
        }

        /// <summary>
        /// Shows EBShortcut's main window as Program builds it, and lets its start-up check for
        /// saved shortcuts run.
        /// </summary>
        public static EBShortcut.EnterpriseBrowserBShortcut StartShortcutWindow()
        {
            EBShortcut.EnterpriseBrowserBShortcut form = new EBShortcut.EnterpriseBrowserBShortcut();
            form.Show();
            while (((System.Windows.Forms.Timer)Field(form, "timer1")).Enabled)
                Application.DoEvents();
            return form;
        }

        /// <summary>
        /// A stand-in device: its serial, its model and, when given, its state.
        /// </summary>
        public static string AddDevice(string serial, string model, string state = null)
        {
            string device = Path.Combine(Environment.GetEnvironmentVariable("ADB_STUB_DEVICES"), serial);
            Directory.CreateDirectory(device);
            File.WriteAllText(Path.Combine(device, "model"), model);
            if (state != null)
                File.WriteAllText(Path.Combine(device, "state"), state);
            return device;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
        }

        public static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(owner);
        }
    }

    /// <summary>
    /// Answers, in turn, the modal windows that the code opens while it lives, and keeps what each
    /// message box said. A window beyond the answers given is kept and closed.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        public readonly List<string> Shown = new List<string>();
        private readonly Queue<Action<Form>> answers;
        private readonly HashSet<Form> handled = new HashSet<Form>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

        public Dialogs(params Action<Form>[] answers)
        {
            this.answers = new Queue<Action<Form>>(answers);
            timer.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && !handled.Contains(f));
                if (form == null)
                    return;
                handled.Add(form);
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Shown.Add(text != null ? (string)text.GetValue(form) : form.GetType().Name);
                Action<Form> answer = this.answers.Count > 0 ? this.answers.Dequeue() : f => f.Close();
                // Answered from the message loop, so that a window the answer opens is seen too.
                form.BeginInvoke((Action)(() => answer(form)));
            };
            timer.Start();
        }

        /// <summary>
        /// Presses the button with this text, as on a message box.
        /// </summary>
        public static Action<Form> Press(string text)
        {
            return form => form.Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
