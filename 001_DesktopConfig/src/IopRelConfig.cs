/*
 * Facade used by the user interface for device discovery, moving config files, looking up tag
 * controls, editing a single tag line, and checking the values in a document.
 */
using System.Collections.Generic;
using System.Xml;

namespace DesktopConfig
{
    interface IopRelConfig
    {
        //step to find Devices connected to Desktop
        List<USBDeviceInfo> Get_Connected_Device_List();
        
        //Device specific actions
        string Get_Config_from_Device(USBDeviceInfo Deviceinfo);
        string push_Config_to_Device(USBDeviceInfo Deviceinfo);

        bool Get_Config_from_Given_Location(string Location);

        Selected_Node_Details Get_UI_controls(string Node);
        string getConfigPath();

        string Selected_Node(string Node);
        string PreviousValueofSelectedNode();
        string NewValueofSelectedNode(string value);

        /// <summary>
        /// Returns false and sets ImproperNode to the first tag of the given control type whose
        /// value is not 0 or 1.
        /// </summary>
        bool ValidateForProperValues(XmlDocument Treeview, string ControlType, out string ImproperNode);
    }
}
