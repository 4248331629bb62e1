using System;
using System.Windows.Forms;
using System.Xml.Linq;

namespace EBShortcut
{
    /// <summary>
    /// Installs the runtime and pushes the saved shortcut data to an Android device through adb,
    /// showing what adb answers.
    /// </summary>
    public partial class frmDeploy : Form
    {
        /// <summary>
        /// The outer local folder; the device-relative paths in EBShortcuts.xml start with its inner
        /// folder of the same name.
        /// </summary>
        private const string localFolder = "C:\\EnterpriseBrowserShortcutFiles\\";

        /// <summary>
        /// The app folder under the device's storage root, the one DesktopConfig's
        /// Android_Implimentation.ConfigFileonDevice names.
        /// </summary>
        private const string appFolderOnDevice = "/Android/data/com.zebra.mdna.enterprisebrowser/";

        public frmDeploy()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Pushes EBShortcuts.xml, then each shortcut's config and icon file. Errors, such as a list
        /// that was never saved or no .apk to install, are shown in the output box.
        /// </summary>
        private void cmdDeploy_Click(object sender, EventArgs e)
        {
            txtOutput.Clear();
            try
            {
                if (!EnterpriseBrowserBShortcut.checkConnectedDevice())
                {
                    return;
                }
                string deviceFolder = EnterpriseBrowserBShortcut.getStoragePathAndroid().Trim() + appFolderOnDevice;
                XDocument doc = XDocument.Load(localFolder + "EnterpriseBrowserShortcutFiles\\EBShortcuts.xml");

                pushFile(deviceFolder, "EnterpriseBrowserShortcutFiles/EBShortcuts.xml");
                foreach (XElement shortcut in doc.Root.Elements("Shortcut"))
                {
                    foreach (string path in new string[] { (string)shortcut.Element("ConfigPath"), (string)shortcut.Element("IconPath") })
                    {
                        if (!String.IsNullOrEmpty(path))
                        {
                            pushFile(deviceFolder, path);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                txtOutput.AppendText("Error: " + ex.Message + Environment.NewLine);
            }
        }

        /// <summary>
        /// Pushes one device-relative path from the local folder to the same path in the app
        /// folder. 2>&amp;1 lets cmd.exe hand adb's errors back with its output.
        /// </summary>
        private void pushFile(string deviceFolder, string path)
        {
            string command = "adb push \"" + localFolder + path.Replace('/', '\\') + "\" \"" + deviceFolder + path + "\"";
            txtOutput.AppendText(command + Environment.NewLine + EnterpriseBrowserBShortcut.runCommand(command + " 2>&1") + Environment.NewLine);
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
