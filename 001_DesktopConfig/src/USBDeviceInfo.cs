/*
 * Describes a connected device in an immutable form. Device selects which back end handles it, and
 * Name is the label that appears in lists. Android entries store the model in Description.
 */
namespace DesktopConfig
{
    class USBDeviceInfo
    {
        public USBDeviceInfo(string deviceID, string pnpDeviceID, string description, string name,DeviceType device)
        {
            this.DeviceID = deviceID;
            this.PnpDeviceID = pnpDeviceID;
            this.Description = description;
            this.Name = name;
            this.Device = device;
        }
        public string DeviceID { get; private set; }
        public string PnpDeviceID { get; private set; }
        public string Description { get; private set; }
        public string Name { get; private set; }
        public DeviceType Device { get; private set; }
    }

    public enum DeviceType
    {
        WM,
        Android,
    };
}
