/*
 * Common contract for each device family: list connected devices, pull Config.xml from one device,
 * and push it back. The out Message carries adb or transfer text.
 */
using System.Collections.Generic;

namespace DesktopConfig
{
    interface IDeviceConfigImplimentation
    {
        List<USBDeviceInfo> Device_Connected();
        bool getDeviceConfigFile(USBDeviceInfo DeviceDetails, out string Message);
        bool PushtoDeviceConfigFile(USBDeviceInfo DeviceDetails, out string Message);
        bool PushtoDeviceConfigFile(USBDeviceInfo DeviceDetails, out string Message, string changedPath);
    }
}
