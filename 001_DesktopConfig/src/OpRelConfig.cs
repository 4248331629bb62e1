/*
 * Coordinates the user-interface operations over the two device back ends and a UIDataStorage that
 * holds the current desktop config path. A device's DeviceType chooses the back end: WM goes to
 * the Windows Mobile one and every other type goes to Android. Tag editing is stateful.
 * Selected_Node splits a line such as <Port value="80"/> into a prefix, a value and an ending, and
 * stores them in fields. NewValueofSelectedNode then rebuilds the line from those stored parts.
 * Validation walks the whole document and looks each tag's control type up in the embedded master
 * file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace DesktopConfig
{
    class opRelConfig : IopRelConfig
    {
        private IDeviceConfigImplimentation objWindowsMobile = new Windows_Mobile_Implimentation();
        private IDeviceConfigImplimentation objAndroidDevice = new Android_Implimentation();

        private IUIInterface UIDataStorage = new UIDataStorage();

        private string[] strNodeSubstring;

        private string PreviousValue;
        private string NodeEnding;

        private string starting_message = "Loading: ";
        private string ending_message = " End of ";

        public List<USBDeviceInfo> Get_Connected_Device_List()
        {
            string msg = this.starting_message + "Get_Connected_Device_List()" ; Logger.Debug(msg);

            List<USBDeviceInfo> objconnectedDevices = new List<USBDeviceInfo>();

            //for android devices
            foreach(USBDeviceInfo objin in objAndroidDevice.Device_Connected())
            {
                objconnectedDevices.Add(objin);
            }

            //for wm devices
            foreach (USBDeviceInfo objin in objWindowsMobile.Device_Connected())
            {
                objconnectedDevices.Add(objin);
            }

            msg = this.ending_message + "Get_Connected_Device_List()" ; Logger.Debug(msg);

            return objconnectedDevices;

        }

        public string Get_Config_from_Device(USBDeviceInfo Deviceinfo)
        {
            string msg = this.starting_message + "Get_Connected_Device_List()" ; Logger.Debug(msg);

            string Message = string.Empty;
            bool CommandStatus = false;

            if (Deviceinfo.Device == DeviceType.WM)
                CommandStatus = objWindowsMobile.getDeviceConfigFile(Deviceinfo, out Message);
            else
                CommandStatus = objAndroidDevice.getDeviceConfigFile(Deviceinfo, out Message);

            // After a successful pull, the path is reset to config.xml in application data, which
            // is where the Android back end saves the pulled file.
            if (CommandStatus)
                UIDataStorage.SetDefaultPath();

            msg = this.ending_message + "Get_Connected_Device_List()" ; Logger.Debug(msg);

            return Message;

        }

        public string push_Config_to_Device(USBDeviceInfo Deviceinfo)
        {
            string msg = this.starting_message + "push_Config_to_Device() " + Deviceinfo ; Logger.Debug(msg);

            string Message = string.Empty;
            string checkvalue = string.Empty;

            // With no path chosen yet, the application-data default is pushed.
            if(string.IsNullOrEmpty(this.UIDataStorage.GetConfigPath()))
                this.UIDataStorage.SetDefaultPath();

            if (!System.IO.File.Exists(this.UIDataStorage.GetConfigPath()))
            {
                Message = "File Does not exist in Desktop";
                return Message;
            }

            string[] configpath = this.UIDataStorage.GetConfigPath().Split(new string[] { "\\" }, StringSplitOptions.None);
            checkvalue = "Configuration filename is " + configpath[configpath.Length - 1] + ".\n\nThe configuration file which is pushed to the device should be named with \"Config.xml\" only or else the configuration settings will not be applied during launch of an EnterpriseBrowser application.";
            // This is only a warning: the push below still goes ahead under the existing name.
            if (!configpath[configpath.Length - 1].Equals("Config.xml", StringComparison.OrdinalIgnoreCase))
            {
                System.Windows.MessageBox.Show(checkvalue, "DesktopConfig", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }

            // The boolean result is discarded; an empty Message is what signals success to the
            // caller.
            if (Deviceinfo.Device == DeviceType.WM)
                objWindowsMobile.PushtoDeviceConfigFile(Deviceinfo, out Message, this.UIDataStorage.GetConfigPath());
            else
                objAndroidDevice.PushtoDeviceConfigFile(Deviceinfo, out Message, this.UIDataStorage.GetConfigPath());

            msg = this.ending_message + "push_Config_to_Device() " ; Logger.Debug(msg);

            return Message;
        }

        public string getConfigPath()
        {
            return this.UIDataStorage.GetConfigPath();
        }

        public bool Get_Config_from_Given_Location(string Location)
        {
            this.UIDataStorage.ChangeConfigPath(Location);
            return true;
        }

        public Selected_Node_Details Get_UI_controls(string Node)
        {
            // Numbered key tags share one entry in the master file. For example,
            // EnableFunctionKey_F5 becomes EnableFunctionKey_X. When a name matches several
            // patterns, the last match wins.
            if (Node.ToLower().Contains("enablefunctionkey"))
                Node = "EnableFunctionKey_X";
            if (Node.ToLower().Contains("enableapplicationkey"))
                Node = "EnableApplicationKey_X";
            if (Node.ToLower().Contains("enablectrlkey"))
                Node = "EnableCtrlKey_X";


            return this.UIDataStorage.Get_Details_of_Selected_Node(Node);
        }

        public string Selected_Node(string Node)
        {
            string msg = this.starting_message + "Selected_Node(Node)" + Node ; Logger.Debug(msg);

            try
            {

                PreviousValue = Node;

                strNodeSubstring = new string[2];

                // Trace for <Port value="80"/>: this gives "80"/>; removing the first quote gives
                // 80"/>, so NodeEnding is "/>. Cutting at NodeEnding and stripping quotes returns
                // 80, and the prefix becomes <Port value=.
                strNodeSubstring[1] = Node.Substring(Node.IndexOf('"'));

                string Checkspace = strNodeSubstring[1].Remove(strNodeSubstring[1].IndexOf("\""), 1);
                NodeEnding = Checkspace.Substring(Checkspace.IndexOf("\""));
                strNodeSubstring[1] = strNodeSubstring[1].Remove(strNodeSubstring[1].IndexOf(NodeEnding));

                strNodeSubstring[1] = strNodeSubstring[1].Replace('\"', ' ').Replace("/>", "").Trim();

                strNodeSubstring[0] = Node.Remove(Node.IndexOf('\"'));

                msg = this.ending_message + "Selected_Node(Node)" ; Logger.Debug(msg);


                return strNodeSubstring[1];
            }
            catch (Exception exe)
            {
                msg = "Exception" ; 
                Logger.Error(msg, exe);
                // Any line without the expected quotes lands here, and the caller receives a
                // generic "Invalid Node" exception.
                throw new Exception("Invalid Node");
            }

        }

        public string PreviousValueofSelectedNode()
        {
            return PreviousValue;
        }

        public string NewValueofSelectedNode(string value)
        {
            // Requires a prior Selected_Node. For the trace above, 443 yields <Port value="443"/>.
            // The result is also stored back into the prefix field.
            return (strNodeSubstring[0] += "\"" + value.Trim() + NodeEnding);
        }

        public bool ValidateForProperValues(XmlDocument Treeview, string ControlType, out string ImproperNode)
        {
            string msg = this.starting_message + "ValidateForProperValues(System.Xml.XmlDocument Treeview, string ControlType, out string ImproperNode)" + Treeview + "," + ControlType  ; Logger.Debug(msg);

            ImproperNode = string.Empty;

            // An empty document passes.
            if (Treeview.DocumentElement == null)
                return true;

            XmlNodeReader Reader = new XmlNodeReader(Treeview.DocumentElement);

            // XmlNodeReader visits every node in document order, so the first improper tag found
            // is the one reported.
            while (!Reader.EOF)
            {
                if(!string.IsNullOrEmpty(Reader.Name)){
                    var FetchNodeDetail = this.Get_UI_controls(Reader.Name);

                    // The control-type match is a case-insensitive substring test. It also works
                    // with the trailing space that UIDataStorage leaves on Control_Type.
                    if (FetchNodeDetail.Control_Type != string.Empty && FetchNodeDetail.Control_Type.ToLower().Contains(ControlType.ToLower().Trim()))
                    {
                        int getenteredvalue = -1;

                        try
                        {
                            // Only the first attribute is checked. A missing or non-numeric value
                            // becomes -1, so it is reported as improper.
                            getenteredvalue = int.Parse(Reader.GetAttribute(0));
                        }
                        catch (Exception)
                        {
                            getenteredvalue = -1;
                        }

                        if (getenteredvalue != 0 && getenteredvalue != 1)
                        {
                            ImproperNode = Reader.Name;
                            Reader.Close();
                            msg = this.ending_message + "ValidateForProperValues(System.Xml.XmlDocument Treeview, string ControlType, out string ImproperNode)" ; Logger.Debug(msg);
                            return false;
                        }

                    }
                }
                Reader.Read();
            }
            Reader.Close();

            msg = this.ending_message + "ValidateForProperValues(System.Xml.XmlDocument Treeview, string ControlType, out string ImproperNode)" ; Logger.Debug(msg);

            return true;
        }
    }
}
