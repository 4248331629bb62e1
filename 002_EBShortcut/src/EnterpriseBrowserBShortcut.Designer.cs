namespace EBShortcut
{
    partial class EnterpriseBrowserBShortcut
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EBShortcut.EnterpriseBrowserBShortcut));
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.pnlAndroid = new System.Windows.Forms.Panel();
            this.cmdHelp = new System.Windows.Forms.Button();
            this.btnBrowseIcon = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblSrtIconPath = new System.Windows.Forms.Label();
            this.txtIconPath = new System.Windows.Forms.TextBox();
            this.rdbAndroid = new System.Windows.Forms.RadioButton();
            this.cmdExit = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdbCustom = new System.Windows.Forms.RadioButton();
            this.rdbDefault = new System.Windows.Forms.RadioButton();
            this.cmdPush = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.pnlMulti = new System.Windows.Forms.Panel();
            this.cmdRemove = new System.Windows.Forms.Button();
            this.cmdAddToList = new System.Windows.Forms.Button();
            this.lstSrtList = new System.Windows.Forms.ListView();
            this.srtName = new System.Windows.Forms.ColumnHeader();
            this.srtPlatform = new System.Windows.Forms.ColumnHeader();
            this.srtType = new System.Windows.Forms.ColumnHeader();
            this.srtValue = new System.Windows.Forms.ColumnHeader();
            this.srtIcon = new System.Windows.Forms.ColumnHeader();
            this.srtIconFileName = new System.Windows.Forms.ColumnHeader();
            this.lblOption = new System.Windows.Forms.Label();
            this.txtShortcutValue = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtShortcutName = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.groupBox4.SuspendLayout();
            this.pnlAndroid.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlMulti.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.pnlAndroid);
            this.groupBox4.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,      ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(11, 4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(934, 390);
            this.groupBox4.TabIndex = 21;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Create Enterprise Browser custom shortcuts";
            this.groupBox4.Enter += new System.EventHandler(this.groupBox4_Enter);
            // 
            // pnlAndroid
            // 
            this.pnlAndroid.Controls.Add(this.cmdHelp);
            this.pnlAndroid.Controls.Add(this.btnBrowseIcon);
            this.pnlAndroid.Controls.Add(this.btnBrowse);
            this.pnlAndroid.Controls.Add(this.lblSrtIconPath);
            this.pnlAndroid.Controls.Add(this.txtIconPath);
            this.pnlAndroid.Controls.Add(this.rdbAndroid);
            this.pnlAndroid.Controls.Add(this.cmdExit);
            this.pnlAndroid.Controls.Add(this.panel1);
            this.pnlAndroid.Controls.Add(this.cmdPush);
            this.pnlAndroid.Controls.Add(this.cmdSave);
            this.pnlAndroid.Controls.Add(this.pnlMulti);
            this.pnlAndroid.Controls.Add(this.lblOption);
            this.pnlAndroid.Controls.Add(this.txtShortcutValue);
            this.pnlAndroid.Controls.Add(this.label10);
            this.pnlAndroid.Controls.Add(this.txtShortcutName);
            this.pnlAndroid.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,      ((byte)(0)));
            this.pnlAndroid.Location = new System.Drawing.Point(15, 23);
            this.pnlAndroid.Name = "pnlAndroid";
            this.pnlAndroid.Size = new System.Drawing.Size(906, 360);
            this.pnlAndroid.TabIndex = 23;
            // 
            // cmdHelp
            // 
            this.cmdHelp.Image = ((System.Drawing.Image)(resources.GetObject("cmdHelp.Image")));
            this.cmdHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdHelp.Location = new System.Drawing.Point(684, 303);
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.Size = new System.Drawing.Size(91, 35);
            this.cmdHelp.TabIndex = 54;
            this.cmdHelp.Text = "Help";
            this.cmdHelp.UseVisualStyleBackColor = true;
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // btnBrowseIcon
            // 
            this.btnBrowseIcon.Location = new System.Drawing.Point(338, 250);
            this.btnBrowseIcon.Name = "btnBrowseIcon";
            this.btnBrowseIcon.Size = new System.Drawing.Size(39, 25);
            this.btnBrowseIcon.TabIndex = 53;
            this.btnBrowseIcon.Text = "...";
            this.btnBrowseIcon.UseVisualStyleBackColor = true;
            this.btnBrowseIcon.Click += new System.EventHandler(this.btnBrowseIcon_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(338, 200);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(39, 25);
            this.btnBrowse.TabIndex = 52;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Visible = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblSrtIconPath
            // 
            this.lblSrtIconPath.AutoSize = true;
            this.lblSrtIconPath.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,      ((byte)(0)));
            this.lblSrtIconPath.Location = new System.Drawing.Point(15, 230);
            this.lblSrtIconPath.Name = "lblSrtIconPath";
            this.lblSrtIconPath.Size = new System.Drawing.Size(139, 15);
            this.lblSrtIconPath.TabIndex = 51;
            this.lblSrtIconPath.Text = "Select Shortcut Icon file";
            // 
            // txtIconPath
            // 
            this.txtIconPath.Enabled = false;
            this.txtIconPath.Location = new System.Drawing.Point(16, 250);
            this.txtIconPath.Name = "txtIconPath";
            this.txtIconPath.Size = new System.Drawing.Size(316, 25);
            this.txtIconPath.TabIndex = 7;
            // 
            // rdbAndroid
            // 
            this.rdbAndroid.AutoSize = true;
            this.rdbAndroid.Checked = true;
            this.rdbAndroid.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,      ((byte)(0)));
            this.rdbAndroid.Location = new System.Drawing.Point(15, 22);
            this.rdbAndroid.Name = "rdbAndroid";
            this.rdbAndroid.Size = new System.Drawing.Size(79, 21);
            this.rdbAndroid.TabIndex = 0;
            this.rdbAndroid.TabStop = true;
            this.rdbAndroid.Text = "Android";
            this.rdbAndroid.UseVisualStyleBackColor = true;
            this.rdbAndroid.CheckedChanged += new System.EventHandler(this.rdbAndroid_CheckedChanged);
            // 
            // cmdExit
            // 
            this.cmdExit.Font = new System.Drawing.Font("Bell MT", 12F);
            this.cmdExit.Location = new System.Drawing.Point(806, 303);
            this.cmdExit.Name = "cmdExit";
            this.cmdExit.Size = new System.Drawing.Size(91, 35);
            this.cmdExit.TabIndex = 13;
            this.cmdExit.Text = "Exit";
            this.cmdExit.UseVisualStyleBackColor = true;
            this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdbCustom);
            this.panel1.Controls.Add(this.rdbDefault);
            this.panel1.Location = new System.Drawing.Point(0, 55);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(362, 63);
            this.panel1.TabIndex = 39;
            // 
            // rdbCustom
            // 
            this.rdbCustom.AutoSize = true;
            this.rdbCustom.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,      ((byte)(0)));
            this.rdbCustom.Location = new System.Drawing.Point(16, 34);
            this.rdbCustom.Name = "rdbCustom";
            this.rdbCustom.Size = new System.Drawing.Size(328, 26);
            this.rdbCustom.TabIndex = 4;
            this.rdbCustom.Text = "Create Shortcuts using Custom Config XML";
            this.rdbCustom.UseVisualStyleBackColor = true;
            this.rdbCustom.CheckedChanged += new System.EventHandler(this.rdbCustom_CheckedChanged);
            // 
            // rdbDefault
            // 
            this.rdbDefault.AutoSize = true;
            this.rdbDefault.Checked = true;
            this.rdbDefault.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,      ((byte)(0)));
            this.rdbDefault.Location = new System.Drawing.Point(15, 9);
            this.rdbDefault.Name = "rdbDefault";
            this.rdbDefault.Size = new System.Drawing.Size(327, 26);
            this.rdbDefault.TabIndex = 3;
            this.rdbDefault.TabStop = true;
            this.rdbDefault.Text = "Create Shortcuts using Default Config XML";
            this.rdbDefault.UseVisualStyleBackColor = true;
            this.rdbDefault.CheckedChanged += new System.EventHandler(this.rdbDefault_CheckedChanged);
            // 
            // cmdPush
            // 
            this.cmdPush.Font = new System.Drawing.Font("Bell MT", 12F);
            this.cmdPush.Location = new System.Drawing.Point(210, 303);
            this.cmdPush.Name = "cmdPush";
            this.cmdPush.Size = new System.Drawing.Size(152, 35);
            this.cmdPush.TabIndex = 11;
            this.cmdPush.Text = "Push to Device";
            this.cmdPush.UseVisualStyleBackColor = true;
            this.cmdPush.Click += new System.EventHandler(this.cmdPush_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Font = new System.Drawing.Font("Bell MT", 12F);
            this.cmdSave.Location = new System.Drawing.Point(15, 303);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(152, 35);
            this.cmdSave.TabIndex = 10;
            this.cmdSave.Text = "Save Shortcuts";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // pnlMulti
            // 
            this.pnlMulti.Controls.Add(this.cmdRemove);
            this.pnlMulti.Controls.Add(this.cmdAddToList);
            this.pnlMulti.Controls.Add(this.lstSrtList);
            this.pnlMulti.Location = new System.Drawing.Point(384, 14);
            this.pnlMulti.Name = "pnlMulti";
            this.pnlMulti.Size = new System.Drawing.Size(513, 282);
            this.pnlMulti.TabIndex = 42;
            // 
            // cmdRemove
            // 
            this.cmdRemove.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,      ((byte)(0)));
            this.cmdRemove.Location = new System.Drawing.Point(5, 127);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new System.Drawing.Size(83, 81);
            this.cmdRemove.TabIndex = 9;
            this.cmdRemove.Text = "Remove Selected Shortcut";
            this.cmdRemove.UseVisualStyleBackColor = true;
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            // 
            // cmdAddToList
            // 
            this.cmdAddToList.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,      ((byte)(0)));
            this.cmdAddToList.Location = new System.Drawing.Point(4, 67);
            this.cmdAddToList.Name = "cmdAddToList";
            this.cmdAddToList.Size = new System.Drawing.Size(84, 54);
            this.cmdAddToList.TabIndex = 8;
            this.cmdAddToList.Text = "Add To List";
            this.cmdAddToList.UseVisualStyleBackColor = true;
            this.cmdAddToList.Click += new System.EventHandler(this.cmdAddToList_Click);
            // 
            // lstSrtList
            // 
            this.lstSrtList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.srtName,
            this.srtPlatform,
            this.srtType,
            this.srtValue,
            this.srtIcon,
            this.srtIconFileName});
            this.lstSrtList.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,      ((byte)(0)));
            this.lstSrtList.FullRowSelect = true;
            this.lstSrtList.GridLines = true;
            this.lstSrtList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstSrtList.Location = new System.Drawing.Point(93, 8);
            this.lstSrtList.Name = "lstSrtList";
            this.lstSrtList.Size = new System.Drawing.Size(414, 248);
            this.lstSrtList.TabIndex = 43;
            this.lstSrtList.UseCompatibleStateImageBehavior = false;
            this.lstSrtList.View = System.Windows.Forms.View.Details;
            // 
            // srtName
            // 
            this.srtName.Text = "Shortcut Name";
            this.srtName.Width = 126;
            // 
            // srtPlatform
            // 
            this.srtPlatform.Text = "Platform";
            // 
            // srtType
            // 
            this.srtType.Text = "Type";
            // 
            // srtValue
            // 
            this.srtValue.Text = "Value";
            this.srtValue.Width = 172;
            // 
            // srtIcon
            // 
            this.srtIcon.Text = "Icon Path";
            this.srtIcon.Width = 151;
            // 
            // srtIconFileName
            // 
            this.srtIconFileName.Text = "Icon File";
            // 
            // lblOption
            // 
            this.lblOption.AutoSize = true;
            this.lblOption.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,      ((byte)(0)));
            this.lblOption.Location = new System.Drawing.Point(15, 176);
            this.lblOption.Name = "lblOption";
            this.lblOption.Size = new System.Drawing.Size(173, 15);
            this.lblOption.TabIndex = 41;
            this.lblOption.Text = "Specify Startpage for Shortcut";
            // 
            // txtShortcutValue
            // 
            this.txtShortcutValue.Location = new System.Drawing.Point(17, 200);
            this.txtShortcutValue.Name = "txtShortcutValue";
            this.txtShortcutValue.Size = new System.Drawing.Size(315, 25);
            this.txtShortcutValue.TabIndex = 6;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,      ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(15, 143);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(132, 15);
            this.label10.TabIndex = 35;
            this.label10.Text = "Specify Shortcut Name";
            // 
            // txtShortcutName
            // 
            this.txtShortcutName.Location = new System.Drawing.Point(199, 142);
            this.txtShortcutName.Name = "txtShortcutName";
            this.txtShortcutName.Size = new System.Drawing.Size(133, 25);
            this.txtShortcutName.TabIndex = 5;
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // EnterpriseBrowserBShortcut
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(947, 399);
            this.Controls.Add(this.groupBox4);
            this.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "EnterpriseBrowserBShortcut";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Enterprise Browser Shortcut Utility for Android";
            this.TransparencyKey = System.Drawing.Color.MidnightBlue;
            this.Load += new System.EventHandler(this.EBShortcut_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.EnterpriseBrowserBShortcut_HelpButtonClicked);
            this.Shown += new System.EventHandler(this.EnterpriseBrowserBShortcut_Shown);
            this.Activated += new System.EventHandler(this.EnterpriseBrowserBShortcut_Activated);
            this.groupBox4.ResumeLayout(false);
            this.pnlAndroid.ResumeLayout(false);
            this.pnlAndroid.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlMulti.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Panel pnlAndroid;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtShortcutName;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rdbCustom;
        private System.Windows.Forms.RadioButton rdbDefault;
        private System.Windows.Forms.Label lblOption;
        private System.Windows.Forms.TextBox txtShortcutValue;
        private System.Windows.Forms.Panel pnlMulti;
        private System.Windows.Forms.Button cmdRemove;
        private System.Windows.Forms.Button cmdAddToList;
        private System.Windows.Forms.ListView lstSrtList;
        private System.Windows.Forms.ColumnHeader srtName;
        private System.Windows.Forms.ColumnHeader srtValue;
        private System.Windows.Forms.Button cmdExit;
        private System.Windows.Forms.Button cmdPush;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.RadioButton rdbAndroid;
        private System.Windows.Forms.Label lblSrtIconPath;
        private System.Windows.Forms.TextBox txtIconPath;
        private System.Windows.Forms.ColumnHeader srtIcon;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnBrowseIcon;
        private System.Windows.Forms.ColumnHeader srtType;
        private System.Windows.Forms.ColumnHeader srtIconFileName;
        private System.Windows.Forms.ColumnHeader srtPlatform;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Button cmdHelp;
    }
}
