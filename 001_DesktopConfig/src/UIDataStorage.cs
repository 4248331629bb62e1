/*
 * Holds the desktop config path chosen in the user interface and resolves tag details from
 * MasterConfigFile.xml, which is embedded in the assembly. The master file is reloaded from the
 * resource on every lookup. Any failure, including a tag that is not in the file, returns the
 * TextBox default and the no-data text.
 */
using System;
using System.IO;
using System.Xml;

using System.Diagnostics;

namespace DesktopConfig
{
    class UIDataStorage : IUIInterface
    {
        /// <summary>
        /// Stays empty until SetDefaultPath or ChangeConfigPath runs; opRelConfig checks for this
        /// before pushing.
        /// </summary>
        private string ConfigPath = string.Empty;
        private string starting_message = "Loading: ";
        private string ending_message = " End of ";

        public void SetDefaultPath()
        {
            ConfigPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\config.xml";
        }

        public void ChangeConfigPath(string Path)
        {
            ConfigPath = Path;
        }

        public string GetConfigPath()
        {
            return ConfigPath;
        }

        public Selected_Node_Details Get_Details_of_Selected_Node(string Node)
        {
            string msg = this.starting_message + "Get_Details_of_Selected_Node(string Node) " + Node ; Logger.Debug(msg);
            Selected_Node_Details objDetails = new Selected_Node_Details();
            objDetails.Control_Type = "TextBox";
            objDetails.Text_Value = "No Data Available for the selected Tag";

            XmlDocument xmlDoc = new XmlDocument();
            // Disables resolution of external entities and DTDs while the resource is parsed.
            xmlDoc.XmlResolver = null;

            using (Stream stream = this.GetType().Assembly.GetManifestResourceStream("DesktopConfig.MasterConfigFile.xml"))
            {
                try
                {
                    xmlDoc.Load(stream);
                    // A tag with no entry makes SelectSingleNode return null, and the
                    // NullReferenceException catch keeps the defaults.
                    string Control = xmlDoc.SelectSingleNode("Configuration/" + Node + "/Control").OuterXml.Replace("<Control>", "");
                    string Text = xmlDoc.SelectSingleNode("Configuration/" + Node + "/Text").OuterXml.Replace("<Text>", "");

                    // &amp; is decoded last, so &amp;lt; becomes &lt; and not <.
                    Text = Text.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");

                    // The closing tag becomes a space, so "<Control>CheckBox</Control>" yields
                    // "CheckBox " with a trailing space.
                    objDetails.Control_Type = Control.Replace("</Control>", " ");
                    objDetails.Text_Value = Text.Replace("</Text>", " ");


                }
                catch (NullReferenceException NullRef)
                {
                    msg = "NullReferenceException" ; Logger.Error(msg, NullRef);
                    //do nothing new schema may be added
                }
                catch (Exception exe)
                {
                    msg = "Exception" ; Logger.Error(msg, exe);
                    //do nothing new schema may be added
                }
            }

            msg = this.ending_message + "Get_Details_of_Selected_Node" ; Logger.Debug(msg);
            return objDetails;
        }

    }
}
