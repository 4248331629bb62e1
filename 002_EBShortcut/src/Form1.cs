/*
 * Lets the user build a list of device browser shortcuts, each either a start-page URL or a custom
 * Config.xml, with an optional icon on Android. Every shortcut exists in three places at once: a
 * ShortcutData record in shortcuts, a row in lstSrtList at the same index, and a local folder
 * C:\EnterpriseBrowserShortcutFiles\EnterpriseBrowserShortcutFiles\<name> that holds copies of its
 * files. cmdSave_Click writes the records to EBShortcuts.xml in that folder. At startup the Load
 * handler arms timer1, and its single tick offers either to read that file back or to delete the
 * old data. Pushing opens frmDeploy, and static helpers here run adb through cmd.exe for device
 * queries and installs.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Linq;
using System.Management;


namespace EBShortcut
{
    public partial class EnterpriseBrowserBShortcut : Form
    {
        

        /// <summary>
        /// Kept in step with lstSrtList: record i belongs to list row i. cmdRemove_Click removes
        /// records by row index, so anything that adds, removes or reorders rows must do the same
        /// here.
        /// </summary>
        private List<ShortcutData> shortcuts = new List<ShortcutData>();
    
        /// <summary>
        /// File name, without its folder, of the config chosen in btnBrowse_Click; resetFields
        /// clears it after each successful add.
        /// </summary>
        string configFileName="";
		/// <summary>
		/// File name of the chosen icon, shared by btnBrowseIcon_Click, Add2List and resetFields.
		/// On Android, Add2List recomputes it from the icon path; otherwise it empties it. Add2List
		/// then uses it both as the name the icon is copied under and as the last list column.
		/// </summary>
		string iconFileName="";
		public EnterpriseBrowserBShortcut()
		{
			// Saved shortcuts are not read here. EBShortcut_Load starts timer1, and its first tick
			// loads them once the form's message loop is running.
			InitializeComponent();
		}

		

		/// <summary>
		/// Ends the whole application, whereas cmdExit_Click only closes this form.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}
        
        private void buttonPush_Click(object sender, System.EventArgs e)
		{
		}
		
		private void groupBox5_Enter(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Calls Add2List directly, skipping the required-field check and the existing-folder
		/// prompt that cmdAddToList_Click performs first.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			Add2List();
		}

        /// <summary>
        /// Builds one shortcut from the input fields. The record keeps device-side paths, the local
        /// folder receives copies of the chosen files, and the list row shows the source paths as
        /// entered. Inputs are cleared at the end; when the copy fails nothing is added and they stay.
        /// </summary>
        private void Add2List()
        {
            string platform = "";
            string name = "";
            string configPath = "";
            string startPage = "";
            string value = "";
            string optionSelected = "";
            string icon = "";
            string iconPath = "";



            // The platform comes only from rdbAndroid. In the other case the record is labelled
            // Windows, and iconFileName is cleared so an earlier icon name cannot carry over.
            if (rdbAndroid.Checked)
            {
                platform = "Android";
            }
            else
            {
                platform = "Windows";
                iconFileName = "";
            }

            name = txtShortcutName.Text;
            value = txtShortcutValue.Text;

            // icon keeps the local source path for copying and for the list row, while iconPath
            // becomes the device-relative location. Example: name "Sales" and icon "D:\img\s.png"
            // give iconPath "EnterpriseBrowserShortcutFiles/Sales/s.png" and iconFileName "s.png".
            if ((rdbAndroid.Checked) && (txtIconPath.Text != ""))
            {
                icon = txtIconPath.Text;
                iconPath = txtIconPath.Text;
                iconPath = "EnterpriseBrowserShortcutFiles/" + name + "/" + Path.GetFileName(iconPath);
                iconFileName = Path.GetFileName(iconPath);
            }
            if (rdbCustom.Checked)
            {
                optionSelected = "CustomConfig";
                if (rdbAndroid.Checked)
                {
                    configPath = "EnterpriseBrowserShortcutFiles/" + name + "/Config.xml";
                }
                else
                {
                    configPath = "file://\\Application\\EnterpriseBrowserShortcutFiles\\" + name + "\\Config.xml";
                }
            }
            else
            {
                // In start-page mode configPath stays empty. AddExistingDataToList later uses that
                // empty ConfigPath to show a reloaded record as CustomStartPageURL.
                optionSelected = "CustomStartPageURL";
                startPage = txtShortcutValue.Text;
            }

            // Files are copied before anything is added, so a failure leaves the list and the
            // records untouched. "stopped" means the user declined to replace an existing folder,
            // and the method returns quietly; any other non-success value is an exception message.
            string result = createLocalShortcutContent(name, platform, value, icon, iconFileName);
            if (result != "success")
            {
                if (result != "stopped")
                {
                    MessageBox.Show("Error: " + result);
                }
                return;
            }

            // The record and the row are appended one after the other, so both land at the same
            // index.
            shortcuts.Add(new ShortcutData
            {
                Platform = platform,
                Name = name,
                ConfigPath = configPath,
                StartPage = startPage,
                IconPath = iconPath,
                IconName = iconFileName
            });

            // Six cells in the order of the designer's columns: name, platform, type, value, icon
            // path, icon file. The value is the config source path or the start page as typed.
            string[] arr = new string[6];
            ListViewItem itm;
            arr[0] = name;
            arr[1] = platform;
            arr[2] = optionSelected;
            arr[3] = value;
            arr[4] = icon;
            arr[5] = iconFileName;

            itm = new ListViewItem(arr);

            lstSrtList.Items.Add(itm);

            platform = "";
            name = "";
            configPath = "";
            startPage = "";
            iconPath = "";
            optionSelected = "";
            icon = "";
            value = "";
            // Clears the three inputs and both file-name fields for the next entry; this is
            // reached only on success.
            resetFields();
        }

        /// <summary>
        /// Returns "success", "stopped" or an exception message, which Add2List tells apart;
        /// nothing here throws to the caller. On success the shortcut's local folder holds
        /// Config.xml when a custom config was chosen, and the icon under iconFile when one was
        /// given.
        /// </summary>
        private string createLocalShortcutContent(string srtName,string plat,string srtValue ,string srtIcon,string iconFile)
        {
            string srtPath = "";
            try
            {

                //Creates the parent folder on C:
                if (!System.IO.Directory.Exists("C:\\EnterpriseBrowserShortcutFiles\\EnterpriseBrowserShortcutFiles"))
                {
                    // CreateDirectory also creates the outer C:\EnterpriseBrowserShortcutFiles
                    // level when it is absent.
                    System.IO.Directory.CreateDirectory("C:\\EnterpriseBrowserShortcutFiles\\EnterpriseBrowserShortcutFiles");
                }
                srtPath="C:\\EnterpriseBrowserShortcutFiles\\EnterpriseBrowserShortcutFiles";

                // cmdAddToList_Click has already deleted a confirmed existing folder before it
                // calls Add2List, so this prompt appears only for callers that skip that check,
                // such as button1_Click.
                if (System.IO.Directory.Exists(srtPath + "\\" + srtName))
                {
                    DialogResult confirm = MessageBox.Show("A shortcut with the specified name " + srtName + " already exists.\nDo you want to replace the existing shortcut with this name?",
                                                            "Replace Existing Shortcut?",
                                                            MessageBoxButtons.YesNo,
                                                            MessageBoxIcon.Question,
                                                            MessageBoxDefaultButton.Button1,
                                                            MessageBoxOptions.DefaultDesktopOnly);
                    if (confirm == DialogResult.Yes)
                    {
                        // Deleting recursively removes the old copies, so the folder is rebuilt
                        // only from the new files.
                        System.IO.Directory.Delete(srtPath + "\\" + srtName, true);
                    }
                    else
                    {
                        return "stopped";
                    }
                }



                //create directory for shortcut name
                System.IO.Directory.CreateDirectory(srtPath + "\\" + srtName);

                // The trailing backslash lets the file names below be appended directly.
                srtPath = srtPath + "\\" + srtName + "\\";
                //copy config to local folder
                if ((rdbCustom.Checked) & txtShortcutValue.Text != "")
                {
                    System.IO.File.Copy(srtValue, srtPath + "Config.xml", true);
                }
              
                

                // srtIcon is non-empty only on Android with an icon chosen. iconFile is then the
                // source's file name, which matches the iconPath Add2List records.
                if (srtIcon != "")
                {
                    System.IO.File.Copy(srtIcon, srtPath + iconFile, true);
                }

            
                return "success";
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing source file or a denied folder, is turned into
                // its message text.
                return ex.Message;
            }
         }

        private void resetFields()
        {
            txtShortcutName.Text = "";
            txtShortcutValue.Text = "";
            txtIconPath.Text = "";
            configFileName = "";
            iconFileName = "";
        }

        private void listViewItems()
        {
           
           

        
        }

        /// <summary>
        /// Writes EBShortcuts.xml with only an empty Company root. Errors are shown and swallowed;
        /// createShortcutXML's Load then throws, and cmdSave_Click reports that.
        /// </summary>
        private void createXML()
        {
          
            try
            {
                if(System.IO.File.Exists("C:\\EnterpriseBrowserShortcutFiles\\EnterpriseBrowserShortcutFiles\\EBShortcuts.xml"))
                {
                    System.IO.File.Delete("C:\\EnterpriseBrowserShortcutFiles\\EnterpriseBrowserShortcutFiles\\EBShortcuts.xml");
                }
            
                XDocument doc = new XDocument(
                                                new XElement("Company")   // create child element
                                                );
                
                doc.Save("C:\\EnterpriseBrowserShortcutFiles\\EnterpriseBrowserShortcutFiles\\EBShortcuts.xml");
                
                doc = null;
            }
            catch(System.Exception ex)
            {
                MessageBox.Show("Error: "+ex.Message);
            }
        }
        /// <summary>
        /// Loading waits for timer1's first tick instead of running here. timer1_Tick turns the
        /// timer off before loading, so loading happens once.
        /// </summary>
        private void EBShortcut_Load(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        /// <summary>
        /// Removes the whole C:\EnterpriseBrowserShortcutFiles tree, including EBShortcuts.xml and
        /// every shortcut folder. Exceptions are ignored, so calling it when the tree is already
        /// gone does nothing.
        /// </summary>
        private void DeleteOldShortcutData()
        {
            try
            {
                System.IO.Directory.Delete("C:\\EnterpriseBrowserShortcutFiles", true);
            }
            catch(System.Exception)
            { }
        }

        /// <summary>
        /// Reads EBShortcuts.xml as a stream. Each element's name is remembered, the next text node
        /// is stored in the matching field, and each closing Shortcut tag turns the collected
        /// fields into a record. Rows are built from all records at the end. Declining the load
        /// leads to a delete prompt, and declining that too asks about loading again.
        /// </summary>
        private void LoadExistingShortcuts()
        {
            DialogResult dialog = DialogResult.No;
            XmlReader xReader = null;
            try
            {
                // Without the file nothing is asked and the list stays empty.
                if (System.IO.File.Exists("C:\\EnterpriseBrowserShortcutFiles\\EnterpriseBrowserShortcutFiles\\EBShortcuts.xml"))
                {

                    dialog = MessageBox.Show("Previously Saved Shortcut Data Found.\nLoad previously saved Shortcut Data?",
                                             "Confirmation",
                                             MessageBoxButtons.YesNo,
                                             MessageBoxIcon.Question,
                                             MessageBoxDefaultButton.Button1,
                                             MessageBoxOptions.DefaultDesktopOnly);

                    if (dialog == DialogResult.Yes)
                    {
                        string plat = "";
                        string shortcutName = "";
                        string elemName = "";
                        string configPath = "";
                        string startPage = "";
                        string iconPath = "";

                        string iconName = "";
                        string nodeName = "";
                        System.IO.StreamReader reader = new System.IO.StreamReader("C:\\EnterpriseBrowserShortcutFiles\\EnterpriseBrowserShortcutFiles\\EBShortcuts.xml");

                        XmlReaderSettings xSetting = new XmlReaderSettings();
                        xSetting.CloseInput = true;

                        // CloseInput makes closing xReader also close the StreamReader underneath.
                        xReader = XmlReader.Create(reader, xSetting);
                        

                        while (xReader.Read())
                        {
                            switch (xReader.NodeType)
                            {
                                // Company, the root, is excluded so it never becomes the current
                                // field name; Shortcut and the field elements all do.
                                case XmlNodeType.Element:
                                    if (xReader.Name != "Company")
                                    {
                                        elemName = xReader.Name;
                                    }

                                    nodeName = xReader.Name;
                                    break;
                                // An element written with empty content, such as StartPage for a
                                // config shortcut, produces no text node, so its field keeps the
                                // empty string it was reset to.
                                case XmlNodeType.Text:
                                    if (elemName == "Name")
                                    {
                                      shortcutName = xReader.Value;
                                     
                                    }

                                    if (elemName == "Platform")
                                    {
                                        plat = xReader.Value;
                                    }
                                    else if (elemName == "ConfigPath")
                                    {
                                        configPath = xReader.Value;
                                    }
                                    else if (elemName == "StartPage")
                                    {
                                        startPage = xReader.Value;
                                    }
                                    else if (elemName == "IconPath")
                                    {
                                        // IconName is recovered from the stored device path:
                                        // "EnterpriseBrowserShortcutFiles/Sales/s.png" gives
                                        // "s.png", because Path.GetFileName accepts the forward
                                        // slash.
                                        iconPath = xReader.Value;
                                        iconName = System.IO.Path.GetFileName(xReader.Value);
                                    }
                                    break;
                                case XmlNodeType.EndElement:
                                    nodeName = "";
                                    // The record is added and all fields are reset at </Shortcut>,
                                    // so a field missing from one Shortcut element comes through
                                    // empty instead of being copied from the previous one.
                                    if (xReader.Name == "Shortcut")
                                    {
                                        nodeName = "ShortcutEnd";
                                    }
                                    if (nodeName == "ShortcutEnd")
                                    {
                                        shortcuts.Add(new ShortcutData
                                        {
                                            Platform = plat,
                                            Name = shortcutName,
                                            ConfigPath = configPath,
                                            StartPage = startPage,
                                            IconPath = iconPath,
                                            IconName = iconName
                                        });
                                        plat = "";
                                        elemName = "";
                                        shortcutName = "";
                                        configPath = "";
                                        startPage = "";
                                        iconPath = "";
                                        iconName = "";
                                    }
                                    break;
                                // XmlReader.Read does not stop on attributes, so this case is
                                // never reached and the ID attribute is not read. Records take
                                // their index from their order in the file.
                                case XmlNodeType.Attribute:
                                    break;


                            }
                        }

                        // Called once, after the whole file is read, which keeps record i and row
                        // i matched.
                        AddExistingDataToList();
                        xReader.Close();
                        xReader = null;
                        // cmdRemove removes selected shortcuts; it is enabled once saved data has
                        // been loaded.
                        cmdRemove.Enabled = true;
                    }
                    else
                    {
                        // Yes deletes the whole local tree. No calls this method again, which
                        // rereads the file and asks the first question anew, adding one level of
                        // recursion per round.
                        DialogResult dialogDelete = MessageBox.Show("You have chosen NOT to load previously saved Shortcut Data. Previously saved data will be deleted! \n\nConfirm Delete!",
                                                                    "Delete Confirmation",
                                                                    MessageBoxButtons.YesNo,
                                                                    MessageBoxIcon.Exclamation);
                        if (dialogDelete == DialogResult.Yes)
                        {
                            DeleteOldShortcutData();
                        }
                        else
                        {
                            LoadExistingShortcuts();
                        }

                    }
                }
            }
            catch(System.Exception ex)
            {
                // Closing the reader releases the file, and clearing shortcuts drops the records
                // read before the error.
                if (xReader != null)
                {
                    xReader.Close();
                }
                shortcuts.Clear();
                MessageBox.Show("Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Clears the rows and rebuilds one per record in index order, preserving the index pairing
        /// that cmdRemove_Click relies on. The type column is inferred: a non-empty ConfigPath
        /// means CustomConfig and the value column shows that device path; otherwise the start page
        /// is shown. Unlike Add2List, the icon columns show the device-relative path.
        /// </summary>
        private void AddExistingDataToList()
        {
            string configPath = "";
            string optionSelected = "";
            lstSrtList.Items.Clear();

                for (int i = 0; i < shortcuts.Count; i++)
                {
                if (shortcuts[i].ConfigPath != "")
                    {
                        configPath = shortcuts[i].ConfigPath;
                        optionSelected = "CustomConfig";
                    }
                    else
                    {
                        configPath = shortcuts[i].StartPage;
                        optionSelected = "CustomStartPageURL";
                    }

                ListViewItem itm;
                string[] arr = new string[6];

                arr[0] = shortcuts[i].Name;
                arr[1] = shortcuts[i].Platform;
                arr[2] = optionSelected;
                arr[3] = configPath;
                arr[4] = shortcuts[i].IconPath;
                arr[5] = shortcuts[i].IconName;
                itm = new ListViewItem(arr);

                lstSrtList.Items.Add(itm);

                configPath = "";
                optionSelected = "";

                }
        }


        /// <summary>
        /// Adds a row for a single record, but only when the reader is not on Company and
        /// previousEndNode is "ShortcutEnd". The type is chosen by testing ConfigPath against null.
        /// </summary>
        private void checkList(XmlReader xReader, string previousEndNode, ShortcutData myData)
        {
            string configPath = "";
            string optionSelected = "";

            if ((xReader.Name !="Company") && (previousEndNode=="ShortcutEnd"))
            {

                if (myData.ConfigPath != null)
                {
                    optionSelected = "CustomConfig";
                    configPath = myData.ConfigPath;
                }
                else
                {
                    optionSelected = "CustomStartPageURL";
                    configPath = myData.StartPage;
                }

                string nameOriginal = myData.Name;

                ListViewItem itm;
                Console.WriteLine(nameOriginal, new object[] { myData.Platform, optionSelected, configPath, myData.IconPath, iconFileName });
                string[] arr = new string[6];
                arr[0] = myData.Name;
                arr[1] = myData.Platform;
                arr[2] = optionSelected;
                arr[3] = configPath;
                arr[4] = myData.IconPath;
                arr[5] = myData.IconName;
                itm = new ListViewItem(arr);
                lstSrtList.Items.Add(itm);
            }
        }

        /// <summary>
        /// Rebuilds EBShortcuts.xml from shortcuts. An empty Company root is saved and reloaded,
        /// then one Shortcut element per record is appended, with ID set to the record's index.
        /// IconName is not written; LoadExistingShortcuts recomputes it from IconPath.
        /// </summary>
        private void createShortcutXML()
        {
            if (System.IO.File.Exists("C:\\EnterpriseBrowserShortcutFiles\\EnterpriseBrowserShortcutFiles\\EBShortcuts.xml"))
            {
                System.IO.File.Delete("C:\\EnterpriseBrowserShortcutFiles\\EnterpriseBrowserShortcutFiles\\EBShortcuts.xml");
            }
            createXML();
            XDocument doc = XDocument.Load("C:\\EnterpriseBrowserShortcutFiles\\EnterpriseBrowserShortcutFiles\\EBShortcuts.xml");

            for(int i = 0;i < shortcuts.Count;i++)
            {
                // One Shortcut element per record, with child names matching the ones
                // LoadExistingShortcuts looks for; empty strings are written as elements with
                // empty content.
                doc.Root.Add(new XElement("Shortcut", new XAttribute("ID",i.ToString()),
                              new XElement("Platform", shortcuts[i].Platform),
                              new XElement("Name", shortcuts[i].Name),
                              new XElement("ConfigPath", shortcuts[i].ConfigPath),
                              new XElement("StartPage", shortcuts[i].StartPage),
                              new XElement("IconPath", shortcuts[i].IconPath)
                ));
            }

            string path = "C:\\EnterpriseBrowserShortcutFiles\\EnterpriseBrowserShortcutFiles\\EBShortcuts.xml";
            FileStream fs = new FileStream(path,
                                          FileMode.Open,
                                          FileAccess.ReadWrite);
            // UTF8Encoding(false) writes the file without a byte order mark.
            StreamWriter streamWriter = new StreamWriter(fs, new System.Text.UTF8Encoding(false));
            doc.Save(streamWriter);
            streamWriter.Close();
            streamWriter = null;
            fs.Close();
            path = null;
            doc = null;


        }

        /// <summary>
        /// Both radio handlers fire on every switch, so each acts only when its own button becomes
        /// checked. In custom mode the value box can no longer be typed into; btnBrowse_Click fills
        /// it.
        /// </summary>
        private void rdbCustom_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdbCustom.Checked)
            {
                lblOption.Text = "Select the Custom Config XML file.";
                btnBrowse.Visible = true;
                txtShortcutValue.Enabled = false;
            }
        }

        /// <summary>
        /// Start-page mode re-enables typing in the value box and hides the browse button; any text
        /// already in the box is kept.
        /// </summary>
        private void rdbDefault_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdbDefault.Checked)
            {
                lblOption.Text = "Specify Startpage for Shortcut.";
                btnBrowse.Visible = false;
                txtShortcutValue.Enabled = true;
            }
        }

        private void button12_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Saving needs at least one row. An IOException, for example when the file is in use, gets
        /// a generic message; any other exception shows its own message.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstSrtList.Items.Count > 0)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    createShortcutXML();
                    
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    MessageBox.Show("Shortcust Saved Successfully!.", "Save Successful", MessageBoxButtons.OK);
                }
                else
                {
                    MessageBox.Show("No new Shortcuts created!\nPlease specify new shortcuts to be created prior to generating the xml.");
                }
                
            }
            catch (System.IO.IOException)
            {
                MessageBox.Show("Unable to save Shortcut data. Please try again!");
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
        }

        private bool Validate()
        {
            return true;
        }

        private void rdbWinMo_CheckedChanged(object sender, EventArgs e)
        {
            showHideIconPathField(false);
        }

        /// <summary>
        /// The label, text box and browse button always change together. txtIconPath is disabled in
        /// the designer, so an icon path enters only through btnBrowseIcon_Click.
        /// </summary>
        private void showHideIconPathField(bool val)
        {
            lblSrtIconPath.Visible = val;
            txtIconPath.Visible = val;
            btnBrowseIcon.Visible = val;
        }
        private void rdbWinCE_CheckedChanged(object sender, EventArgs e)
        {
            showHideIconPathField(false);
        }

        private void rdbAndroid_CheckedChanged(object sender, EventArgs e)
        {
            showHideIconPathField(true);
        }

        /// <summary>
        /// Name and value are required. When a local folder with this name exists, Yes deletes it
        /// recursively and drops the listed shortcut of that name before adding; No leaves the list
        /// and the folder unchanged.
        /// </summary>
        private void cmdAddToList_Click(object sender, EventArgs e)
        {
            if ((txtShortcutName.Text != "") && (txtShortcutValue.Text != ""))
            {
                if(System.IO.Directory.Exists("C:\\EnterpriseBrowserShortcutFiles\\EnterpriseBrowserShortcutFiles\\" + txtShortcutName.Text))
                {
                    DialogResult result = MessageBox.Show("Shortcut File with the same name already Exists.\nReplace existing Shortcut?", "Confirmation", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        System.IO.Directory.Delete("C:\\EnterpriseBrowserShortcutFiles\\EnterpriseBrowserShortcutFiles\\" + txtShortcutName.Text,true);
                        // Names are compared ignoring case, as the Windows folder check above is
                        // case-insensitive. Only the first match is removed, from both the record
                        // list and the list view at the same index.
                        int index = shortcuts.FindIndex(s => String.Compare(s.Name, txtShortcutName.Text, true) == 0);
                        if (index >= 0)
                        {
                            shortcuts.RemoveAt(index);
                            lstSrtList.Items.RemoveAt(index);
                        }
                        // The folder is gone now, so createLocalShortcutContent does not ask about
                        // replacing it again.
                        Add2List();
                    }
                }
                else
                {
                    Add2List();
                }
            }
            else
            {
                MessageBox.Show("Please enter required Shortcut data!");
            }
        }

        /// <summary>
        /// For each selected row, its index is taken before the row is removed, and the record at
        /// that index goes with it; then its local folder is deleted. When no rows are left,
        /// deleteLocalContent also deletes the whole local tree, saved file included. Otherwise
        /// EBShortcuts.xml keeps the removed shortcut until the next save.
        /// </summary>
        private void cmdRemove_Click(object sender, EventArgs e)
        {
            int index = 0;
            if (lstSrtList.SelectedItems.Count != 0)
            {
                DialogResult deleteResult = MessageBox.Show("Delete selected Shortcuts?", "Delete Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (deleteResult == DialogResult.Yes)
                {
                    foreach (ListViewItem lvi in lstSrtList.SelectedItems)
                    {
                        index = lstSrtList.Items.IndexOf(lvi);
                        lstSrtList.Items.Remove(lvi);
                        shortcuts.RemoveAt(index);
                        deleteLocalContent(lvi.SubItems[0].Text,lstSrtList.Items.Count);
                    }
                }
            }
            else
            {
                MessageBox.Show("Please select one or more shortcuts from the list!");
            }
        }

        private void deleteItemFromArray()
        {

        }

        /// <summary>
        /// Acts only when the named folder exists, so a shortcut without a folder never triggers
        /// the full cleanup, even when it is the last one. Errors are shown rather than thrown.
        /// </summary>
        private void deleteLocalContent(string name,int count)
        {
            try
            {
                if (Directory.Exists("C:\\EnterpriseBrowserShortcutFiles\\EnterpriseBrowserShortcutFiles\\" + name))
                {
                    DirectoryInfo di = new DirectoryInfo("C:\\EnterpriseBrowserShortcutFiles\\EnterpriseBrowserShortcutFiles\\" + name);
                    DeleteRecursiveFolder(di);

                    if(count==0)
                    {
                    DeleteOldShortcutData();
                    }

                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
            }
        }

        private void DeleteRecursiveFolder(DirectoryInfo dirInfo)
        {
            // Go thru sub-folders first for depth first deletion.
            foreach (DirectoryInfo subDir in dirInfo.GetDirectories())
            {
                DeleteRecursiveFolder(subDir);
            }

            // Purge folder content...
            foreach (FileInfo file in dirInfo.GetFiles())
            {
                // FileInfo.Delete fails on read-only files, so the attributes are reset first.
                file.Attributes = FileAttributes.Normal;
                // ...then delete each file.
                file.Delete();
            }

            // Empty folder content? Delete it.
            dirInfo.Delete();
        }

        private void setFocus()
        {
            txtShortcutName.Focus();

        }

        private void button2_Click(object sender, EventArgs e)
        {

        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            

            // Create an instance of the open file dialog box.
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            // Set filter options.
            openFileDialog1.Filter = "XML files|*.xml";

            // Call the ShowDialog method to show the dialog box.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Only a file named config.xml, in any letter case, is accepted; its full path
                // goes into the value box and its bare name into configFileName. Any other file
                // shows a warning and leaves both as they were. Cancelling the dialog changes
                // nothing.
                if (String.Compare(openFileDialog1.SafeFileName, "config.xml",true) == 0 )
                {
                    txtShortcutValue.Text = openFileDialog1.FileName;
                    configFileName = openFileDialog1.SafeFileName;
                }
                else
                {
                    MessageBox.Show("Invalid File: " + openFileDialog1.SafeFileName + "\nPlease select a valid Enterprise Browser Config.xml file!", 
                                    "Invalid Config XML", 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Warning, 
                                    MessageBoxDefaultButton.Button1, 
                                    MessageBoxOptions.DefaultDesktopOnly);
                }
            }
            
           
        }

        private void btnBrowseIcon_Click(object sender, EventArgs e)
        {
            // Create an instance of the open file dialog box.
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            // Set filter options.
            openFileDialog1.Filter = "Image Files|*.jpg;*.jpeg;*.png;*.gif;*.bmp;...";
            // Call the ShowDialog method to show the dialog box.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Nothing is checked beyond the dialog filter. The path fills the disabled icon
                // box, and the bare name goes to iconFileName, which Add2List recomputes from the
                // path anyway.
                txtIconPath.Text = openFileDialog1.FileName;
                iconFileName = openFileDialog1.SafeFileName;
            }

        }

        /// <summary>
        /// Runs an adb command line through cmd.exe, by default the one that asks the device for its
        /// storage root, so adb must be on PATH. $ has no meaning to cmd, so
        /// $EXTERNAL_STORAGE reaches the device shell and is expanded there. Output is read to the
        /// end before WaitForExit so the child cannot block on a full output pipe.
        /// </summary>
        internal static string runCommand(string arguments = "adb shell echo $EXTERNAL_STORAGE")
        {

            Process p = new Process();
            ProcessStartInfo pinfo = new ProcessStartInfo();
            pinfo.CreateNoWindow = true;
            pinfo.UseShellExecute = false;
            pinfo.RedirectStandardOutput = true;
            pinfo.RedirectStandardError = true;
            pinfo.FileName = "CMD.exe";
            // /c makes cmd run the line and then exit, so WaitForExit returns once adb finishes.
            pinfo.Arguments = "/c "+ arguments;
            p.StartInfo = pinfo;
            p.Start();
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();

            // Standard output comes back untrimmed, including any line break the command prints.
            return output;
        }

        /// <summary>
        /// Returns runCommand's default output: the device's EXTERNAL_STORAGE value as printed by
        /// adb, untrimmed.
        /// </summary>
        internal static string getStoragePathAndroid()
        {
            return runCommand();
        }
        
        void test()
        {
            // Keeps the part of str from the first "/storage/" onward and shows it.
            string str = "*deamonasdasdadadasdasdasdasdasdasdasdasdbl/storage/sdcard0/sdcard1";
            int pos = find("/storage/", str);
            str=str.Substring(pos);
            MessageBox.Show(str);

        }
        /// <summary>
        /// Naive substring search that returns the start index of the first match of term in text,
        /// or -1 when either string is empty or there is no match. i counts the matched characters
        /// of term, and p marks where the current match began.
        /// </summary>
        static private int find(string term, string text)
        {
            if (String.IsNullOrEmpty(term) || String.IsNullOrEmpty(text)) { return -1; }
            int p = -1;   // start position
            int i = 0;    // index into term
            for (int j = 0; j < text.Length; j++)
            {
                if (term[i] == text[j])
                {
                    if (i == 0) { p = j; }
                    if (++i >= term.Length) { return p; }
                }
                else
                {
                    i = 0;
                    // On a mismatch the scan restarts one character after the failed start.
                    // Example: term "ab", text "aab". At j=0 'a' matches and p=0; at j=1 'a'
                    // fails, so j is set to 0 and the loop's increment resumes at 1; j=1 then
                    // matches with p=1, and j=2 completes the match, returning 1.
                    if (p >= 0) { j = p; }
                    p = -1;
                }
            }
            return -1;
        }
        private void cmdPush_Click(object sender, EventArgs e)
        {
            // Only the row count is checked; the shortcuts need not have been saved first.
            // frmDeploy is shown modally and disposed when it closes.
            if(lstSrtList.Items.Count > 0)
            {
                frmDeploy viewer = new frmDeploy();
                viewer.ShowDialog();
                viewer.Dispose();
            }
            else
            {
                MessageBox.Show("Please define atleast one shortcut prior to pushing to Device!");
            }
        }

        /// <summary>
        /// Returns whether the user chose Yes, whatever the install does. On Yes, the first .apk
        /// found in the Android runtimes folder is installed with adb install -r, which replaces an
        /// installed copy, and the method waits for cmd to exit.
        /// </summary>
        internal static bool checkConnectedDevice()
        {
            DialogResult confirmation = System.Windows.Forms.MessageBox.Show("Please ensure that you have a Device connected with the PC and its detectable via adb devices command" +
                                                                            " before continuing!\n\nDo you want to continue with deployment?",
                                                                            "Check ADB Devices",
                                                                            MessageBoxButtons.YesNo);

            if (confirmation == DialogResult.Yes)
            {
                string[] apk = Directory.GetFiles("C:\\EnterpriseBrowser\\Runtimes\\Android\\", "*.apk");
                string file = apk[0];

                // The quotes keep a path that contains spaces together as one argument.
                string s = "/c adb install -r \"" + file + "\"";
                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo("cmd.exe");
                psi.Arguments = s;
                System.Diagnostics.Process proc = System.Diagnostics.Process.Start(psi);
                do
                {
                } while (!proc.HasExited);
            }
            return confirmation == DialogResult.Yes;
        }

        private void button18_Click(object sender, EventArgs e)
        {

        }

        private void groupBox4_Enter(object sender, EventArgs e)
        {

        }

        private void cmdExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        internal const string initialRichTextBoxMessage =
          "This Application is used to create shortcut for EnterpriseBrowser Application running on WM/CE platform.\n\n" +
           "\"Config Path\" specify the location of config.xml present in desktop machine. Other than config.xml, no others file should be chosen.\n\n" +
           "\"Start Path\" is used to set the starting page of an EnterpriseBrowser Application.\n\n" +
           "\"Shortcut Name\" is used to create shortcut with that name.\n\n" +
           "The \"config.xml\" chosen will be copied to \"\\Application\\EnterpriseBrowserShortcutFiles\\<SHORTCUT_NAME>\" directory in WM/CE device.\n\n" +
           "In desktop machine, the created shortcut files are present under \"C:\\EnterpriseBrowser\\UserDefinedShortcut\\<SHORTCUT_NAME>\" directory.\n\n" +
           "Shortcut files & config.xml files are overwritten on the specified location both in desktop machine & device.\n\n" +
           "In WM device, lnk files are deployed under \"\\Windows\\Start Menu\\Programs\" directory with the name \"<SHORTCUT_NAME>.lnk\" file.\n\n" +
           "In CE device, lnk files are deployed under \"\\Windows\\Programs\" & \"\\Windows\\Desktop\" directory with the name \"<SHORTCUT_NAME>.lnk\" file.\n\n" +
           "\"Create Shortcut\" button is used to create shortcut. Shortcut is only created if the user has specified the correct data.\n\n" +
           "\"Push\" button is only enabled, if the shortcut was created successfully. On successfull push, the \"Push\" button will be disabled again.\n\n" +
           "\"Reset\" button reset the application to its initial state.\n\n" +
           "\"Cancel\" button is used to exit the application.";

        private void EnterpriseBrowserBShortcut_Activated(object sender, EventArgs e)
        {
            
        }
        private void EnterpriseBrowserBShortcut_Shown(object sender, EventArgs e)
        {
           
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first because LoadExistingShortcuts shows message boxes. These
            // pump messages and would otherwise let the 200 ms timer tick again and re-enter the
            // load.
            timer1.Enabled = false;
            LoadExistingShortcuts();
        }

        private void EnterpriseBrowserBShortcut_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Shows the same modal Help window as cmdHelp_Click and disposes it once closed.
            Help viewer = new Help();
            viewer.ShowDialog();
            viewer.Dispose();
            viewer = null;
        }

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            Help viewer = new Help();
            viewer.ShowDialog();
            viewer.Dispose();
            viewer = null;
        }
    }
    
}
/// <summary>
/// One shortcut as saved and reloaded. Its paths are device-side: ConfigPath is built by Add2List
/// and is empty for start-page shortcuts, and IconPath is relative to the device location, for
/// example "EnterpriseBrowserShortcutFiles/Sales/s.png".
/// </summary>
public class ShortcutData
{
    public string Platform { get; set; }
    public string Name { get; set; }
    public string ConfigPath { get; set; }
    public string StartPage { get; set; }
    public string IconPath { get; set; }
    public string IconName { get; set; }
}
