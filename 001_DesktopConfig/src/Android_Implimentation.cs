/*
 * Talks to Android devices through the adb command-line tool, run via CMD.exe, to list attached
 * devices and to copy Config.xml between the desktop and an app folder on the device's external
 * storage. Device_Connected must run before getDeviceConfigFile, because it sets the shared
 * ConfigFileonDesktop field. The push overload that takes a path replaces that same field. Every
 * adb call goes through Executecmdcommand, which turns a transfer summary containing "kb/s" into
 * an empty string. The transfer methods therefore treat empty output as success and any other text
 * as the message to show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics ;

namespace DesktopConfig
{
    class Android_Implimentation : IDeviceConfigImplimentation
    {
        private string ConfigFileonDesktop = null;
        /// <summary>
        /// Relative to the device's external storage root, which each transfer looks up at run time
        /// with echo $EXTERNAL_STORAGE.
        /// </summary>
        private string ConfigFileonDevice = "/Android/data/com.zebra.mdna.enterprisebrowser/";
        private string starting_message = "Loading: ";
        private string ending_message = " End of ";

        /// <summary>
        /// Holds only the key true, so indexing it with a condition succeeds when the condition is
        /// true and throws KeyNotFoundException when it is false; Executecmdcommand uses this as
        /// its branch test.
        /// </summary>
        Dictionary<bool, bool> Checkstatus = new Dictionary<bool, bool>();

        public List<USBDeviceInfo> Device_Connected()
        {
            string AppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            // Pulls land in the roaming application-data folder, and the push without a path sends
            // this same file.
            ConfigFileonDesktop = AppDataPath + "\\Config.xml";

            // The -l flag adds product, model and device fields to each line, which
            // populate_Details parses.
            string Result= Executecmdcommand("adb devices -l").Trim();

            List<USBDeviceInfo> objconnectedDevices = populate_Details(Result);

            return objconnectedDevices ;

        }

        public bool getDeviceConfigFile(USBDeviceInfo DeviceDetails, out string Message)
        {
            Message = string.Empty;

            string ToPath = ConfigFileonDevice + "//Config.xml";

            // The storage root differs between devices, so it is queried first and prefixed to the
            // device-side path.
            string getenv = Executecmdcommand("adb -s " + QuoteArgument(DeviceDetails.DeviceID) + " shell echo $EXTERNAL_STORAGE").Trim();


            Message = ExecuteFileTransfer("pull", getenv + ToPath, ConfigFileonDesktop, DeviceDetails);

            // A normal pull prints a kB/s summary, which Executecmdcommand has already cleared, so
            // empty output also falls through to true; the two text checks cover output without
            // that rate.
            if (Message.Contains("100%") || Message.Contains("1 file pulled"))
                return true;
            else if (Message.Trim() != string.Empty)
                return false;
            return true;
        }

        public bool PushtoDeviceConfigFile(USBDeviceInfo DeviceDetails, out string Message)
        {
            Message = string.Empty;

			string getenv = Executecmdcommand("adb -s " + QuoteArgument(DeviceDetails.DeviceID) + " shell echo $EXTERNAL_STORAGE").Trim();

            // Only the exact lowercase spelling is replaced, so the default path from
            // UIDataStorage.SetDefaultPath still pushes a file named Config.xml.
            ConfigFileonDesktop = ConfigFileonDesktop.Replace("config.xml", "Config.xml");

            // The destination is a folder, so the file keeps its desktop name on the device.
            Message = ExecuteFileTransfer("push", ConfigFileonDesktop, getenv + ConfigFileonDevice, DeviceDetails);

            if (Message.Trim() != string.Empty)
                return false;
            return true;
        }

        public bool PushtoDeviceConfigFile(USBDeviceInfo DeviceDetails, out string Message, string changedPath)
        {
            // Overwrites the shared desktop path, so later pulls also use this file until
            // Device_Connected runs again.
            ConfigFileonDesktop = changedPath;
            return PushtoDeviceConfigFile(DeviceDetails, out Message);
        }

        private string ExecuteFileTransfer(string TypeofFileTransfer, string SourcePath, string DestinationPath, USBDeviceInfo DeviceInfo)
        {
            return Executecmdcommand("adb -s " + QuoteArgument(DeviceInfo.DeviceID) + " " + TypeofFileTransfer + " " + QuoteArgument(SourcePath) + " " + QuoteArgument(DestinationPath));
        }

        private static string QuoteArgument(string value)
        {
            // Wraps the value in double quotes for CMD and strips any embedded quotes; null
            // becomes an empty quoted argument.
            return "\"" + (value ?? string.Empty).Replace("\"", "") + "\"";
        }

        private List<USBDeviceInfo> populate_Details(string strData)
        {
            string msg = this.starting_message + "populate_Details(strData) " +strData ; Logger.Debug(msg);
            List<USBDeviceInfo> objconnectedDevices = new List<USBDeviceInfo>();
            try
            {
                // Skips adb's header line. If the output has no CRLF, IndexOf returns -1,
                // Substring throws, and the outer catch returns an empty list.
                string strDevices = strData.Substring(strData.IndexOf("\r\n"));

                foreach (string AllLine in strDevices.Split('\n'))
                {
                    try
                    {
                        // A line with no space, such as a blank one, throws here and is skipped by
                        // the inner catch.
                        string DeviceID = AllLine.Substring(0, AllLine.IndexOf(' '));
                        string TempData = AllLine.Remove(0, DeviceID.Length).Trim();
                        // Only entries whose state is device are listed; offline or unauthorized
                        // entries are left out.
                        if (TempData.StartsWith("device"))
                        {                           
                            string model = string.Empty;
                            try
                            {
                                // For "product:x model:TC51 device:y" this takes "model:TC51" and
                                // strips the prefix, giving "TC51"; with no model field, IndexOf
                                // returns -1 and the Substring throws.
                                model = TempData.Substring(TempData.IndexOf("model")).Split(' ')[0].Replace("model:", "");
                            }
                            catch(ArgumentOutOfRangeException)
                            {
                                //to be on safe side we check the device using getprop
                                model = Executecmdcommand("adb -s " + QuoteArgument(DeviceID) + " shell " + QuoteArgument("getprop | grep ro.product.model"));
                                // Keeps the text after the first colon of the getprop line, up to
                                // its first newline.
                                model = model.Substring(model.IndexOf(':') + 1);
                                model = model.Remove(model.IndexOf('\n'));
                            }

                            string FriendlyName = model + " ( " + DeviceID + " )";
                            // Android entries carry no PnP ID, store the model as Description, and
                            // use a name like "TC51 ( ABC123 )".
                            objconnectedDevices.Add(new USBDeviceInfo(DeviceID, "", model, FriendlyName, DeviceType.Android));
                        }
                    }
                    catch (ArgumentOutOfRangeException ex)
                    {
                        msg = "ArgumentOutOfRangeException : " ; Logger.Error(msg, ex);
                    }
                }
            }
            catch (Exception exe)
            {
                msg = "Exception : " ; Logger.Error(msg, exe);
            }

            msg = this.ending_message + "populate_Details()" ; Logger.Debug(msg);

            return objconnectedDevices;
        }

        private string Executecmdcommand(string adbcommand)
        {
            string msg = this.starting_message + "Executecmdcommand (adbcommand)" +  adbcommand ; Logger.Debug(msg);

            // Rebuilt on every call so the lookup table always holds just the true key.
            Checkstatus.Clear();
            Checkstatus.Add(true, true);
            Process command = new Process();
            ProcessStartInfo commandinfo = new ProcessStartInfo();
            commandinfo.CreateNoWindow = true;
            commandinfo.UseShellExecute = false;
            commandinfo.RedirectStandardOutput = true;
            commandinfo.RedirectStandardError = true;
            commandinfo.FileName = "CMD.exe";
            // /c makes CMD run the adb command and then exit.
            commandinfo.Arguments = "/c " + adbcommand;
            command.StartInfo = commandinfo;
            command.Start();
            string result = command.StandardOutput.ReadToEnd();
            try
            {
                // adb writes errors to stderr, so stderr is read only when stdout is empty.
                // Non-empty stdout makes the lookup use the key false, which throws; the catch
                // logs it and stdout is kept.
                if (Checkstatus[string.IsNullOrEmpty(result)] && Checkstatus[!result.ToLower().Contains("kb/s")])
                    result = command.StandardError.ReadToEnd();
            }
            catch (Exception exe)
            {
                msg = "Exception : " ; Logger.Error(msg, exe);
            }
            try
            {
                // A transfer rate means the copy finished, so the text is cleared and callers see
                // success. Otherwise the lookup throws, the catch logs it, and the text is
                // returned unchanged.
                if (Checkstatus[result.ToLower().Contains("kb/s")])
                    result = string.Empty;
            }
            catch (Exception exe)
            {
                msg = "Exception : " ; Logger.Error(msg, exe);
            }

            // Waits only after both streams are read, then releases the process handle.
            command.WaitForExit();
            command.Dispose();

            msg = this.ending_message + "Executecmdcommand()" ; Logger.Debug(msg);

            return result;
        }
    }
}
