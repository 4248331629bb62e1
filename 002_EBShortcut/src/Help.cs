using System;
using System.Windows.Forms;

namespace EBShortcut
{
    /// <summary>
    /// Shows the main form's help text, read-only, until the user closes it.
    /// </summary>
    public partial class Help : Form
    {
        public Help()
        {
            InitializeComponent();
            rtbHelp.Text = EnterpriseBrowserBShortcut.initialRichTextBoxMessage;
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
