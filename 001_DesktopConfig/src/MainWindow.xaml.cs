/*
 * Drives a WPF window that fills a device list, brings a config XML in from the selected device or
 * from a chosen file, and loads the file at opRelConfig's config path into an XmlDocument shown as
 * a tree. Selecting a leaf shows its help and value. Update rebuilds that element around the new
 * value and redraws the tree. Save checks the check-box settings and writes the document back.
 * Push sends it to the device. The document and the selected element are shared between handlers,
 * and every redraw clears the selection, so Update acts only on a leaf picked since the last load
 * or edit.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace DesktopConfig
{
    /// <summary>
    /// Lists the connected devices, loads a config file from a device or the desktop into a tree,
    /// edits the selected setting with its help shown, and saves and pushes the file. Every step
    /// goes through one opRelConfig.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Kept for the window's life, so the node read by Selected_Node at selection is still held
        /// when btnUpdate_Click asks for NewValueofSelectedNode and PreviousValueofSelectedNode.
        /// </summary>
        private IopRelConfig objopRelConfig = new opRelConfig();
        private XmlDocument document = new XmlDocument();
        /// <summary>
        /// The leaf whose value is on show. It is null whenever nothing editable is selected, and
        /// btnUpdate is enabled exactly when it is set.
        /// </summary>
        private XmlElement selectedElement;

        public MainWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            RefreshDevices();
        }

        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            RefreshDevices();
        }

        private void RefreshDevices()
        {
            cmbDevices.ItemsSource = objopRelConfig.Get_Connected_Device_List();
            // Picks the first listed device, so Get and Push have a target without a click.
            cmbDevices.SelectedIndex = 0;
        }

        /// <summary>
        /// The device chosen in the list; asks for one when none is.
        /// </summary>
        private USBDeviceInfo SelectedDevice()
        {
            USBDeviceInfo device = cmbDevices.SelectedItem as USBDeviceInfo;
            if (device == null)
                MessageBox.Show("Please select a device.", Title);
            return device;
        }

        private void btnGet_Click(object sender, RoutedEventArgs e)
        {
            USBDeviceInfo device = SelectedDevice();
            if (device == null)
                return;
            string message = objopRelConfig.Get_Config_from_Device(device);
            // An empty message means the pull worked. On a WM device the failure shows the
            // resource text instead of the raw message, and the tree is left as it was.
            if (message != string.Empty)
            {
                MessageBox.Show(device.Device == DeviceType.WM ? Properties.Resources.Config_File_Not_Found_on_WM : message, Title);
                return;
            }
            LoadConfig();
        }

        private void btnOpen_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Filter = "XML files|*.xml";
            // The && short-circuits, so the file goes to opRelConfig only after the dialog is
            // confirmed, and the tree reloads only when that call returns true.
            if (dialog.ShowDialog(this) == true && objopRelConfig.Get_Config_from_Given_Location(dialog.FileName))
                LoadConfig();
        }

        private void LoadConfig()
        {
            // Replaced before loading, so nodes from an earlier file are dropped. The catch shows
            // the error and the tree is still redrawn from the new document.
            document = new XmlDocument();
            try
            {
                document.Load(objopRelConfig.getConfigPath());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Title);
            }
            ShowTree();
        }

        /// <summary>
        /// One tree item per element; an element's first attribute is shown as its value.
        /// </summary>
        private void ShowTree()
        {
            // A redraw builds new items, so the old selection no longer matches any item. Clearing
            // it here keeps Update from acting on a detached element.
            selectedElement = null;
            btnUpdate.IsEnabled = false;
            tvConfig.Items.Clear();
            if (document.DocumentElement != null)
                tvConfig.Items.Add(CreateItem(document.DocumentElement));
        }

        private TreeViewItem CreateItem(XmlElement element)
        {
            TreeViewItem item = new TreeViewItem();
            item.Header = element.HasAttributes ? element.Name + " = " + element.Attributes[0].Value : element.Name;
            // The tag links the item back to its element, and tvConfig_SelectedItemChanged casts
            // it back to find what to edit.
            item.Tag = element;
            item.IsExpanded = true;
            foreach (XmlNode child in element.ChildNodes)
            {
                // Only elements become items. Text and other nodes are skipped here, but they
                // still count for HasChildNodes when the item is selected.
                if (child is XmlElement)
                    item.Items.Add(CreateItem((XmlElement)child));
            }
            return item;
        }

        /// <summary>
        /// Shows the setting's help, and its value in the control its reference entry names.
        /// </summary>
        private void tvConfig_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            TreeViewItem item = e.NewValue as TreeViewItem;
            selectedElement = null;
            btnUpdate.IsEnabled = false;
            txtValue.Visibility = Visibility.Collapsed;
            chkValue.Visibility = Visibility.Collapsed;
            if (item == null)
                return;

            XmlElement element = (XmlElement)item.Tag;
            Selected_Node_Details details = objopRelConfig.Get_UI_controls(element.Name);
            txtHelp.Text = details.Text_Value;
            // Any child node, including text as in <StartPage>a.html</StartPage>, stops here with
            // help only, so only childless elements are edited.
            if (element.HasChildNodes)
                return;

            string value;
            try
            {
                value = objopRelConfig.Selected_Node(element.OuterXml);
            }
            catch (Exception)
            {
                // No quoted value: only the help is shown.
                return;
            }
            // A CheckBox setting is ticked only for the value "1". Any other value, such as "7",
            // shows unticked.
            if (details.Control_Type.Contains("CheckBox"))
            {
                chkValue.IsChecked = value == "1";
                chkValue.Visibility = Visibility.Visible;
            }
            else
            {
                txtValue.Text = value;
                txtValue.Visibility = Visibility.Visible;
            }
            selectedElement = element;
            btnUpdate.IsEnabled = true;
        }

        /// <summary>
        /// Replaces the selected element with the one rebuilt around the new value.
        /// </summary>
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            // Reads whichever control the selection made visible. A check box becomes "1" or "0",
            // the only values ValidateForProperValues accepts for it on Save.
            string value = chkValue.Visibility == Visibility.Visible ? (chkValue.IsChecked == true ? "1" : "0") : txtValue.Text;
            string newNode = objopRelConfig.NewValueofSelectedNode(value);
            XmlDocumentFragment fragment = document.CreateDocumentFragment();
            fragment.InnerXml = newNode;
            // The fragment's node takes the old element's place in its parent, so sibling order is
            // kept.
            selectedElement.ParentNode.ReplaceChild(fragment, selectedElement);
            ShowTree();
            txtHelp.Text = "Replaced " + objopRelConfig.PreviousValueofSelectedNode() + " with " + newNode;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            string improperNode;
            if (document.DocumentElement == null)
                return;
            // Each element whose reference entry is a CheckBox must hold 0 or 1. When one does
            // not, its name comes back in improperNode and nothing is written.
            if (!objopRelConfig.ValidateForProperValues(document, "CheckBox", out improperNode))
            {
                MessageBox.Show("The value of " + improperNode + " must be 0 or 1.", Title);
                return;
            }
            document.Save(objopRelConfig.getConfigPath());
            MessageBox.Show("Saved to " + objopRelConfig.getConfigPath(), Title);
        }

        private void btnPush_Click(object sender, RoutedEventArgs e)
        {
            USBDeviceInfo device = SelectedDevice();
            if (device == null)
                return;
            string message = objopRelConfig.push_Config_to_Device(device);
            // As with Get, an empty message means success.
            MessageBox.Show(message != string.Empty ? message : "Config pushed to " + device.Name, Title);
        }
    }
}
