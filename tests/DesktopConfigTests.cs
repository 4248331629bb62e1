/*
 * Exercises opRelConfig and Android_Implimentation without the window. It covers help lookup
 * against the master XML embedded in the DesktopConfig assembly, reading and rebuilding a node's
 * first quoted value, the CheckBox rule of 0 or 1, and listing, pulling from and pushing to a
 * device. The device test runs its steps in a callback that is handed the scratch path, where the
 * pulled file is checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using DesktopConfig;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The classes that DesktopConfig's window drives. WMI and RAPI are Windows-only, so the
    /// devices here are Android ones, reached through stubs/CMD.exe and stubs/adb.
    /// </summary>
    public class DesktopConfigTests
    {
        /// <summary>
        /// Reads a setting's help straight from the embedded resource, giving the value
        /// Get_UI_controls should return. A setting without a Text node makes InnerText throw a
        /// NullReferenceException.
        /// </summary>
        static string MasterText(string node)
        {
            XmlDocument master = new XmlDocument();
            master.Load(typeof(opRelConfig).Assembly.GetManifestResourceStream("DesktopConfig.MasterConfigFile.xml"));
            return master.SelectSingleNode("Configuration/" + node + "/Text").InnerText;
        }

        [Fact]
        public void HelpComesFromTheEmbeddedMasterFile()
        {
            opRelConfig config = new opRelConfig();

            Selected_Node_Details startPage = config.Get_UI_controls("StartPage");
            Assert.Equal("TextBox", startPage.Control_Type.Trim());
            Assert.Equal(MasterText("StartPage"), startPage.Text_Value.Trim());

            // EnableFunctionKey_F3 gets the EnableFunctionKey_X entry's help and control type, so
            // numbered keys share one reference entry.
            Selected_Node_Details functionKey = config.Get_UI_controls("EnableFunctionKey_F3");
            Assert.Equal("CheckBox", functionKey.Control_Type.Trim());
            Assert.Equal(MasterText("EnableFunctionKey_X"), functionKey.Text_Value.Trim());

            // An unknown name falls back to a TextBox and a fixed message, compared here
            // untrimmed, so the window still shows a text box and some help.
            Selected_Node_Details unknown = config.Get_UI_controls("NoSuchSetting");
            Assert.Equal("TextBox", unknown.Control_Type);
            Assert.Equal("No Data Available for the selected Tag", unknown.Text_Value);
        }

        [Fact]
        public void EditReplacesTheFirstValueOfTheSelectedNode()
        {
            opRelConfig config = new opRelConfig();
            string node = "<LogFile value=\"file://log.txt\" level=\"2\" />";

            Assert.Equal("file://log.txt", config.Selected_Node(node));
            // The new value is trimmed, and only the first attribute changes; level stays 2.
            Assert.Equal("<LogFile value=\"file://new.txt\" level=\"2\" />", config.NewValueofSelectedNode(" file://new.txt "));
            Assert.Equal(node, config.PreviousValueofSelectedNode());

            // A node with no quoted value, such as text content, throws a plain Exception with the
            // message Invalid Node. The window catches this and shows help only.
            Assert.Equal("Invalid Node", Assert.Throws<Exception>(() => config.Selected_Node("<StartPage>a.html</StartPage>")).Message);
        }

        [Fact]
        public void CheckBoxSettingsMustHoldZeroOrOne()
        {
            opRelConfig config = new opRelConfig();
            XmlDocument document = new XmlDocument();
            string improper;

            // StartPage holds 7 yet passes, because only CheckBox settings are checked. An
            // all-valid document returns an empty name.
            document.LoadXml("<Configuration><StartPage value=\"7\"/><FullScreen value=\"1\"/><EnableCtrlKey_C value=\"0\"/></Configuration>");
            Assert.True(config.ValidateForProperValues(document, "CheckBox", out improper));
            Assert.Equal("", improper);

            // A 2 in a CheckBox setting fails, and that element's name is returned.
            document.LoadXml("<Configuration><FullScreen value=\"1\"/><EnableFunctionKey_F3 value=\"2\"/></Configuration>");
            Assert.False(config.ValidateForProperValues(document, "CheckBox", out improper));
            Assert.Equal("EnableFunctionKey_F3", improper);
        }

        [Fact]
        public void AndroidDevicesAreListedPulledFromAndPushedTo()
        {
            Ui.Run(scratch =>
            {
                string device = Ui.AddDevice("R58M123", "TC52");
                // The second device, added with "unauthorized", is not listed; Single below would
                // throw if it were.
                Ui.AddDevice("0815", "TC21", "unauthorized");
                Android_Implimentation android = new Android_Implimentation();

                List<USBDeviceInfo> devices = android.Device_Connected();
                USBDeviceInfo listed = devices.Single();
                // Name joins the description and the ID as TC52 ( R58M123 ).
                Assert.Equal(new[] { "R58M123", "TC52", "TC52 ( R58M123 )" }, new[] { listed.DeviceID, listed.Description, listed.Name });
                Assert.Equal(DeviceType.Android, listed.Device);

                string message;
                // Before the app folder exists, the pull fails and the message carries the No such
                // file or directory text.
                Assert.False(android.getDeviceConfigFile(listed, out message));
                Assert.Contains("No such file or directory", message);

                // The app folder is the device folder, then /sdcard, then the private
                // ConfigFileonDevice field read by name.
                string app = device + "/sdcard" + Ui.Field(android, "ConfigFileonDevice");
                Directory.CreateDirectory(app);
                File.WriteAllText(app + "Config.xml", "<Configuration/>");
                Assert.True(android.getDeviceConfigFile(listed, out message));
                // The pulled file lands as Config.xml under appdata in the scratch folder.
                Assert.Equal("<Configuration/>", File.ReadAllText(Path.Combine(scratch, "appdata\\Config.xml")));

                File.WriteAllText("Config.xml", "<Configuration><FullScreen value=\"1\"/></Configuration>");
                // The push overwrites Config.xml in the same app folder and leaves the message
                // empty.
                Assert.True(android.PushtoDeviceConfigFile(listed, out message, "Config.xml"));
                Assert.Equal("", message);
                Assert.Equal(File.ReadAllText("Config.xml"), File.ReadAllText(app + "Config.xml"));
            });
        }
    }
}
