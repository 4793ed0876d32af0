/*
 * Edits seven string settings kept in an XML settings file, creating that file with empty elements
 * when it does not exist yet. The constructor loads every value into the text boxes and the
 * log-level combo box, then disables Save. Any text edit or log-level change enables Save again,
 * and Save writes all fields back and disables it. A log-level change is also copied at once into
 * MainForm.logLevelSetting, whether or not it is saved.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using XmlSettings;

namespace DaldeRex
{
    public class tunnelConfig : Form
    {
        private Label lblTokenUrl;
        private Label lblPort;
        private Label lblUniqueName;
        private Label Password;
        private Label lblPath;
        private Label label1;
        private Label label2;
        private Panel pnlConfig;
        private Panel panel1;
        private Button btnCancel;
        private Button btnSave;
        public ComboBox comboBox1;
        public MaskedTextBox localPort;
        public TextBox webSocketUrl;
        public TextBox password;
        public TextBox userName;
        public TextBox tokenUrl;
        public TextBox proxyUrl;
        /// <summary>
        /// Stays null when loading in the constructor throws, in which case the Save handler starts
        /// a new file.
        /// </summary>
        private XmlSettings.SettingsFile mySettings = null;
        private IContainer components = null;

        public tunnelConfig()
        {
            InitializeComponent();

            // Any failure while opening, creating or reading the file is shown in a message box.
            // The fields not yet loaded keep the values InitializeComponent gave them.
            try {

                if (System.IO.File.Exists(AppText.ce))
                    mySettings = new XmlSettings.SettingsFile(AppText.de);
                else
                {
                    mySettings = new XmlSettings.SettingsFile();
                    mySettings.FileName = AppText.ee;
                    mySettings.AddElement(AppText.fe, "");
                    mySettings.AddElement(AppText.he, "");
                    mySettings.AddElement(AppText.je, "");
                    mySettings.AddElement(AppText.le, "");
                    mySettings.AddElement(AppText.ne, "");
                    mySettings.AddElement(AppText.pe, "");
                    mySettings.AddElement(AppText.re, "");
                    mySettings.Save();

                }


                //read the values from xml. 
                proxyUrl.Text = mySettings.GetElement(AppText.te);
                tokenUrl.Text = mySettings.GetElement(AppText.ue);
                userName.Text = mySettings.GetElement(AppText.ve);
                password.Text = mySettings.GetElement(AppText.we);
                webSocketUrl.Text = mySettings.GetElement(AppText.xe);
                localPort.Text = mySettings.GetElement(AppText.ye);
                // IndexOf returns -1 when the stored level is not one of the items, which leaves
                // nothing selected.
                comboBox1.SelectedIndex = comboBox1.Items.IndexOf(mySettings.GetElement(AppText.ze));

                // This must follow the loads above, because setting each Text and the
                // SelectedIndex can raise the change handlers, and those handlers enable Save.
                btnSave.Enabled = false;
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, AppText.Ae, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }

        }

        private void btnCancel_event(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSave_event(object sender, EventArgs e)
        {

            //Write the changes to the xml file.
            // A file that failed to load in the constructor is written anew from the fields.
            if (mySettings == null) { mySettings = new XmlSettings.SettingsFile(); mySettings.FileName = AppText.ee; }
            mySettings.UpdateElement(AppText.Ce, proxyUrl.Text);
            mySettings.UpdateElement(AppText.De, tokenUrl.Text);
            mySettings.UpdateElement(AppText.Ee, userName.Text);
            mySettings.UpdateElement(AppText.Fe, password.Text);
            mySettings.UpdateElement(AppText.Ge, webSocketUrl.Text);
            mySettings.UpdateElement(AppText.He, localPort.Text);
            // Holds an empty string when no level is selected.
            mySettings.UpdateElement(AppText.Ie, comboBox1.Text);
            mySettings.Save();

            // Stays disabled until the next edit.
            btnSave.Enabled = false;


        }
        /// <summary>
        /// Shared by all six text fields, including localPort.
        /// </summary>
        private void TextBox_chng(object sender, EventArgs e)
        {
            btnSave.Enabled = true;
        }

        private void LogLevel_chng(object sender, EventArgs e)
        {
            btnSave.Enabled = true;
            // The new level is applied to the shared static value at once, before any save.
            MainForm.logLevelSetting = comboBox1.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(tunnelConfig));
            this.comboBox1 = new ComboBox();
            this.lblTokenUrl = new Label();
            this.localPort = new MaskedTextBox();
            this.webSocketUrl = new TextBox();
            this.password = new TextBox();
            this.userName = new TextBox();
            this.tokenUrl = new TextBox();
            this.proxyUrl = new TextBox();
            this.lblPort = new Label();
            this.lblUniqueName = new Label();
            this.Password = new Label();
            this.lblPath = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.pnlConfig = new Panel();
            this.panel1 = new Panel();
            this.btnCancel = new Button();
            this.btnSave = new Button();
            this.pnlConfig.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
                AppText.Je,
                AppText.Ke,
                AppText.Le});
            this.comboBox1.Location = new Point(AppText.Me, AppText.Ne);
            this.comboBox1.Name = AppText.Oe;
            this.comboBox1.Size = new Size(AppText.Pe, AppText.Qe);
            this.comboBox1.TabIndex = AppText.Re;
            this.comboBox1.SelectedIndexChanged += new EventHandler(this.LogLevel_chng);
            // 
            // lblTokenUrl
            // 
            this.lblTokenUrl.AutoSize = true;
            this.lblTokenUrl.Location = new Point(AppText.Se, AppText.Te);
            this.lblTokenUrl.Name = AppText.Ue;
            this.lblTokenUrl.Size = new Size(AppText.Ve, AppText.We);
            this.lblTokenUrl.TabIndex = AppText.Xe;
            this.lblTokenUrl.Text = AppText.Ye;
            // 
            // localPort
            // 
            this.localPort.Location = new Point(AppText.Ze, AppText.tk);
            this.localPort.Mask = AppText.tl;
            this.localPort.Name = AppText.tm;
            this.localPort.Size = new Size(AppText.tn, AppText.to);
            this.localPort.TabIndex = AppText.tp;
            this.localPort.Text = AppText.tq;
            this.localPort.TextAlign = HorizontalAlignment.Right;
            this.localPort.ValidatingType = typeof(int);
            this.localPort.TextChanged += new EventHandler(this.TextBox_chng);
            // 
            // webSocketUrl
            // 
            this.webSocketUrl.Location = new Point(AppText.tr, AppText.tt);
            this.webSocketUrl.Name = AppText.tu;
            this.webSocketUrl.Size = new Size(AppText.af, AppText.bf);
            this.webSocketUrl.TabIndex = AppText.cf;
            this.webSocketUrl.Text = AppText.df;
            this.webSocketUrl.TextChanged += new EventHandler(this.TextBox_chng);
            // 
            // password
            // 
            this.password.Location = new Point(AppText.ef, AppText.ff);
            this.password.Name = AppText.gf;
            this.password.Size = new Size(AppText.hf, AppText.@if);
            this.password.TabIndex = AppText.jf;
            this.password.Text = AppText.kf;
            this.password.TextChanged += new EventHandler(this.TextBox_chng);
            // 
            // userName
            // 
            this.userName.Location = new Point(AppText.lf, AppText.mf);
            this.userName.Name = AppText.nf;
            this.userName.Size = new Size(AppText.of, AppText.pf);
            this.userName.TabIndex = AppText.qf;
            this.userName.Text = AppText.rf;
            this.userName.TextChanged += new EventHandler(this.TextBox_chng);
            // 
            // tokenUrl
            // 
            this.tokenUrl.Location = new Point(AppText.sf, AppText.tf);
            this.tokenUrl.Name = AppText.uf;
            this.tokenUrl.Size = new Size(AppText.vf, AppText.wf);
            this.tokenUrl.TabIndex = AppText.xf;
            this.tokenUrl.Text = AppText.yf;
            this.tokenUrl.TextChanged += new EventHandler(this.TextBox_chng);
            // 
            // proxyUrl
            // 
            this.proxyUrl.Location = new Point(AppText.zf, AppText.Af);
            this.proxyUrl.Name = AppText.Bf;
            this.proxyUrl.Size = new Size(AppText.Cf, AppText.Df);
            this.proxyUrl.TabIndex = AppText.Ef;
            this.proxyUrl.Text = AppText.Ff;
            this.proxyUrl.TextChanged += new EventHandler(this.TextBox_chng);
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new Point(AppText.Gf, AppText.Hf);
            this.lblPort.Name = AppText.If;
            this.lblPort.Size = new Size(AppText.Jf, AppText.Kf);
            this.lblPort.TabIndex = AppText.Lf;
            this.lblPort.Text = AppText.Mf;
            // 
            // lblUniqueName
            // 
            this.lblUniqueName.AutoSize = true;
            this.lblUniqueName.Location = new Point(AppText.Nf, AppText.Of);
            this.lblUniqueName.Name = AppText.Pf;
            this.lblUniqueName.Size = new Size(AppText.Qf, AppText.Rf);
            this.lblUniqueName.TabIndex = AppText.Sf;
            this.lblUniqueName.Text = AppText.Tf;
            // 
            // Password
            // 
            this.Password.AutoSize = true;
            this.Password.Location = new Point(AppText.Uf, AppText.Vf);
            this.Password.Name = AppText.Wf;
            this.Password.Size = new Size(AppText.Xf, AppText.Yf);
            this.Password.TabIndex = AppText.Zf;
            this.Password.Text = AppText.tv;
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Location = new Point(AppText.tw, AppText.tx);
            this.lblPath.Name = AppText.ty;
            this.lblPath.Size = new Size(AppText.tz, AppText.uh);
            this.lblPath.TabIndex = AppText.ui;
            this.lblPath.Text = AppText.uj;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(AppText.uk, AppText.ul);
            this.label1.Name = AppText.ag;
            this.label1.Size = new Size(AppText.bg, AppText.cg);
            this.label1.TabIndex = AppText.dg;
            this.label1.Text = AppText.eg;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(AppText.fg, AppText.gg);
            this.label2.Name = AppText.hg;
            this.label2.Size = new Size(AppText.ig, AppText.jg);
            this.label2.TabIndex = AppText.kg;
            this.label2.Text = AppText.lg;
            // 
            // pnlConfig
            // 
            this.pnlConfig.BorderStyle = BorderStyle.FixedSingle;
            this.pnlConfig.Controls.Add(this.label2);
            this.pnlConfig.Controls.Add(this.comboBox1);
            this.pnlConfig.Controls.Add(this.label1);
            this.pnlConfig.Controls.Add(this.lblTokenUrl);
            this.pnlConfig.Controls.Add(this.lblPath);
            this.pnlConfig.Controls.Add(this.localPort);
            this.pnlConfig.Controls.Add(this.Password);
            this.pnlConfig.Controls.Add(this.webSocketUrl);
            this.pnlConfig.Controls.Add(this.lblUniqueName);
            this.pnlConfig.Controls.Add(this.password);
            this.pnlConfig.Controls.Add(this.lblPort);
            this.pnlConfig.Controls.Add(this.userName);
            this.pnlConfig.Controls.Add(this.proxyUrl);
            this.pnlConfig.Controls.Add(this.tokenUrl);
            this.pnlConfig.Location = new Point(AppText.mg, AppText.ng);
            this.pnlConfig.Name = AppText.og;
            this.pnlConfig.Size = new Size(AppText.pg, AppText.qg);
            this.pnlConfig.TabIndex = AppText.rg;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Location = new Point(AppText.sg, AppText.tg);
            this.panel1.Name = AppText.ug;
            this.panel1.Size = new Size(AppText.vg, AppText.wg);
            this.panel1.TabIndex = AppText.xg;
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Image = (Image)resources.GetObject(AppText.yg);
            this.btnCancel.ImageAlign = (ContentAlignment)AppText.zg;
            this.btnCancel.Location = new Point(AppText.Ag, 5);
            this.btnCancel.Name = AppText.Bg;
            this.btnCancel.Size = new Size(AppText.Cg, AppText.Dg);
            this.btnCancel.TabIndex = AppText.Eg;
            this.btnCancel.Text = AppText.Fg;
            this.btnCancel.TextAlign = (ContentAlignment)AppText.Gg;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_event);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Image = (Image)resources.GetObject(AppText.Hg);
            this.btnSave.ImageAlign = (ContentAlignment)AppText.Ig;
            this.btnSave.Location = new Point(AppText.Jg, 5);
            this.btnSave.Name = AppText.Kg;
            this.btnSave.Size = new Size(AppText.Lg, AppText.Mg);
            this.btnSave.TabIndex = AppText.Ng;
            this.btnSave.Text = AppText.Og;
            this.btnSave.TextAlign = (ContentAlignment)AppText.Pg;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_event);
            // 
            // tunnelConfig
            // 
            this.AutoScaleDimensions = new SizeF(AppText.Qg, AppText.Rg);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(AppText.Sg, AppText.Tg);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlConfig);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = AppText.Ug;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = AppText.Vg;
            this.pnlConfig.ResumeLayout(false);
            this.pnlConfig.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
