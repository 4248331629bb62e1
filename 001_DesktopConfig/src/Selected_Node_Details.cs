/*
 * Carries the control type and help text that the master file gives for one configuration tag.
 */
namespace DesktopConfig
{
    class Selected_Node_Details
    {
        /// <summary>
        /// Both values start empty, and UIDataStorage sets them to its own defaults before any
        /// lookup.
        /// </summary>
        private string ControlType = string.Empty;
        private string Text = string.Empty;

        public string Control_Type
        {
            get
            {
                return ControlType;
            }
            set
            {
                ControlType = value;
            }
        }

        public string Text_Value
        {
            get
            {
                return Text;
            }
            set
            {
                Text = value;
            }
        }

    }
}
