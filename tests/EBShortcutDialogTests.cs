/*
 * Works EBShortcut's Help and Push to Device windows through the main window's buttons. The
 * callbacks passed to Dialogs receive each opened window and click inside it. ListShortcuts and
 * Deploy are shared steps. ListShortcuts writes a runtime .apk and the source files, adds a
 * start-page shortcut and a custom-config shortcut, and saves if asked. Deploy clicks Deploy in
 * the push window, captures its output and closes it. The tests check what reaches the device
 * folder and what the output box reports.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EBShortcut;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The windows that the main window opens: Help, and Push to Device's deployment dialog.
    /// </summary>
    public class EBShortcutDialogTests
    {
        /// <summary>
        /// Matches frmDeploy's localFolder plus its inner folder of the same name. Save writes
        /// EBShortcuts.xml here, and each shortcut gets a folder here.
        /// </summary>
        const string Folder = "C:\\EnterpriseBrowserShortcutFiles\\EnterpriseBrowserShortcutFiles\\";

        [Fact]
        public void HelpShowsTheHelpTextUntilClosed()
        {
            Ui.Run(scratch =>
            {
                EnterpriseBrowserBShortcut form = Ui.StartShortcutWindow();
                string text = null;
                // The callback reads the text from the open Help window and closes it with that
                // window's own button.
                using (Dialogs dialogs = new Dialogs(help =>
                {
                    text = Ui.Find<RichTextBox>(help, "rtbHelp").Text;
                    Ui.Click(help, "cmdClose");
                }))
                {
                    Ui.Click(form, "cmdHelp");
                    Assert.Equal("Help", dialogs.Shown.Single());
                }
                // The help box holds exactly the main window's initialRichTextBoxMessage.
                // Afterwards the main window is still visible and no Help form remains open.
                Assert.Equal(Ui.Field(form, "initialRichTextBoxMessage"), text);
                Assert.True(form.Visible);
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is EBShortcut.Help);
            });
        }

        /// <summary>
        /// A runtime .apk and one stand-in device, returned; then a start-page shortcut and a
        /// custom-config shortcut with an icon, listed in the main window, and saved when save is
        /// true.
        /// </summary>
        static EnterpriseBrowserBShortcut ListShortcuts(bool save, out string device)
        {
            Directory.CreateDirectory("C:\\EnterpriseBrowser\\Runtimes\\Android\\");
            File.WriteAllText("C:\\EnterpriseBrowser\\Runtimes\\Android\\/browser.apk", "apk bytes");
            device = Ui.AddDevice("R58M123", "TC52");
            File.WriteAllText("config.xml", "<Config/>");
            File.WriteAllText("logo.png", "icon bytes");
            EnterpriseBrowserBShortcut form = Ui.StartShortcutWindow();
            EBShortcutTests.AddStartPage(form, "Kiosk", "http://intranet/start.html");
            EBShortcutTests.AddCustomConfig(form, "Stock", "config.xml", "logo.png");
            if (save)
            {
                // Saving writes EBShortcuts.xml; without it Deploy has no list to load, as
                // DeployShowsWhyItFailed relies on.
                using (new Dialogs(Dialogs.Press("OK")))
                    Ui.Click(form, "cmdSave");
            }
            return form;
        }

        /// <summary>
        /// Push to Device, Deploy, Yes to the device check; returns what the dialog showed.
        /// </summary>
        static string Deploy(Form form)
        {
            string output = null;
            // Two handlers: the first works the push window, and the Yes answers the device check
            // that clicking Deploy runs.
            using (new Dialogs(deploy =>
                {
                    Ui.Click(deploy, "cmdDeploy");
                    output = Ui.Find<TextBox>(deploy, "txtOutput").Text;
                    Ui.Click(deploy, "cmdClose");
                }, Dialogs.Press("Yes")))
            {
                Ui.Click(form, "cmdPush");
            }
            return output;
        }

        static string AppFolder(string device)
        {
            // Same formula as the DesktopConfig device test: device folder, then /sdcard, then
            // ConfigFileonDevice.
            return device + "/sdcard" + Ui.Field(new DesktopConfig.Android_Implimentation(), "ConfigFileonDevice");
        }

        [Fact]
        public void DeployInstallsTheRuntimeAndPushesTheSavedShortcuts()
        {
            Ui.Run(scratch =>
            {
                string device;
                EnterpriseBrowserBShortcut form = ListShortcuts(true, out device);

                string output = Deploy(form);

                // The .apk arrives under /data/app, so the runtime was installed on the device.
                Assert.Equal("apk bytes", File.ReadAllText(device + "/data/app/browser.apk"));
                string app = AppFolder(device);
                // Paths from EBShortcuts.xml are kept below the app folder. Stock's config is
                // stored as Config.xml, while the icon keeps the name logo.png.
                Assert.Equal(File.ReadAllText(Folder + "EBShortcuts.xml"), File.ReadAllText(app + "EnterpriseBrowserShortcutFiles/EBShortcuts.xml"));
                Assert.Equal("<Config/>", File.ReadAllText(app + "EnterpriseBrowserShortcutFiles/Stock/Config.xml"));
                Assert.Equal("icon bytes", File.ReadAllText(app + "EnterpriseBrowserShortcutFiles/Stock/logo.png"));
                // Three output lines carry a transfer rate, one for each file pushFile sends here:
                // EBShortcuts.xml, Stock's Config.xml and logo.png. Kiosk has no files.
                Assert.Equal(3, output.Split('\n').Count(line => line.Contains("KB/s")));
            });
        }

        [Fact]
        public void DeployShowsWhyItFailed()
        {
            Ui.Run(scratch =>
            {
                string device;
                EnterpriseBrowserBShortcut form = ListShortcuts(false, out device);

                // With nothing saved, loading EBShortcuts.xml fails. The catch writes a single
                // Error: line naming the file, and no app folder is created.
                Assert.Contains("EBShortcuts.xml", Deploy(form).Split('\n').Single(line => line.StartsWith("Error: ")));
                Assert.False(Directory.Exists(AppFolder(device)));

                using (new Dialogs(Dialogs.Press("OK")))
                    Ui.Click(form, "cmdSave");
                // Deleting the device folder removes the device, and the output then carries no
                // devices/emulators found.
                Directory.Delete(device, true);
                Assert.Contains("no devices/emulators found", Deploy(form));
            });
        }

        [Fact]
        public void PushToDeviceNeedsAListedShortcut()
        {
            Ui.Run(scratch =>
            {
                EnterpriseBrowserBShortcut form = Ui.StartShortcutWindow();
                using (Dialogs dialogs = new Dialogs(Dialogs.Press("OK")))
                {
                    Ui.Click(form, "cmdPush");
                    // With an empty list, Push shows only this message and opens no push window.
                    Assert.Equal(new[] { "Please define atleast one shortcut prior to pushing to Device!" }, dialogs.Shown);
                }
            });
        }
    }
}
