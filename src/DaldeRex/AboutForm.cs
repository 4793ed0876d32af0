namespace DaldeRex
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using LicenceManager;

    class AboutForm : Form
    {
        //Object referece for main form
        MainForm mainform = null;
        IContainer components = null;
        /// <summary>
        /// InitializeComponent must run first, because it creates the labels that the following
        /// lines assign to; the MainForm reference is only read later, in AboutBox_Shown.
        /// </summary>
        public AboutForm(MainForm mainformObj)
        {
            InitializeComponent();
            mainform = mainformObj;
            //  Initialize all of the text displayed on the About Box.
            this.Text = String.Format(A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("RlhSNY8@aOIdpUmellsv@D.awad~n|UB🍫*ş5ql9ezwuañx4ă"), AssemblyTitle);
            labelProductName.Text = AssemblyProduct + A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("h:") + AssemblyVersion;
            labelCopyright.Text = AssemblyCopyright;
            labelCompanyName.Text = AssemblyCompany;
        }

        #region Assembly Attribute Accessors

        /// <summary>
        /// Returns the first AssemblyTitle attribute's text; when there is none or its title is
        /// empty, falls back to the CodeBase file name without its extension.
        /// </summary>
        public string AssemblyTitle
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != "")
                    {
                        return titleAttribute.Title;
                    }
                }
                return Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        public string AssemblyVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        /// <summary>
        /// Each accessor from here on returns an empty string when the executing assembly has no
        /// such attribute, and otherwise the value of the first one found.
        /// </summary>
        public string AssemblyDescription
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if (attributes.Length == 0)
                {
                    return String.Empty;
                }
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        public string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                {
                    return String.Empty;
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                {
                    return String.Empty;
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        public string AssemblyCompany
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (attributes.Length == 0)
                {
                    return String.Empty;
                }
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion
        private void okButton_Click(object sender, EventArgs e)
        {
            //Cloing the form
            Close();
        }

        /// <summary>
        /// Handler wired to Shown in InitializeComponent. When licenceInfo is null, the three
        /// licence labels keep the texts InitializeComponent gave them. Only a Trial licence shows
        /// its end date, formatted day-month-year as dd-MM-yyyy; every other type gets a constant
        /// text.
        /// </summary>
        private void AboutBox_Shown(object sender, EventArgs e)
        {
            //If licence info has been updated
            if (mainform.licenceInfo != null)
            {
                //Updating Licence Type
                labLicenceType.Text = A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("Rly6d") + mainform.licenceInfo.LicenceType.ToString();

                //Updating Licence To Name
                labLicenceTo.Text = A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("yR2lc?gs5 ") + mainform.licenceInfo.Name.ToString();

                //If Trial Version Then show the Valid Up to Date
                if (mainform.licenceInfo.LicenceType == LicenceManager.LicenceType.Trial)
                    labExpiredDate.Text = A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("hAaYg/gsrS4MwA") + mainform.licenceInfo.EndDate.ToString("dd-MM-yyyy");
                else
                    labExpiredDate.Text = A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("RlsdYI3gCe-ARVKaXb") + "";
            }
        }

        /// <summary>
        /// Disposes the components container only on explicit disposal, then lets the base form
        /// clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Form Designer generated code"

        /// <summary>
        /// BeginInit and SuspendLayout at the start pair with EndInit and ResumeLayout at the end,
        /// so layout is computed once after every property is set. The seven labels are added to
        /// panel1, so their locations are relative to the panel at (111, 36), not to the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelProductName = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.labelCompanyName = new System.Windows.Forms.Label();
            this.labLicenceType = new System.Windows.Forms.Label();
            this.labLicenceTo = new System.Windows.Forms.Label();
            this.labExpiredDate = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelProductName
            // 
            this.labelProductName.AutoSize = true;
            this.labelProductName.Location = new System.Drawing.Point(10, 11);
            this.labelProductName.Name = A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("*$sf)gs`s>0ys3rg");
            this.labelProductName.Size = new System.Drawing.Size(25, 13);
            this.labelProductName.TabIndex = 1;
            this.labelProductName.Text = A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("");
            // 
            // labelCopyright
            // 
            this.labelCopyright.AutoSize = true;
            this.labelCopyright.Location = new System.Drawing.Point(10, 29);
            this.labelCopyright.Name = A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("grR8NgRgIsOYlU");
            this.labelCopyright.Size = new System.Drawing.Size(25, 13);
            this.labelCopyright.TabIndex = 2;
            this.labelCopyright.Text = A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("?");
            // 
            // labelCompanyName
            // 
            this.labelCompanyName.AutoSize = true;
            this.labelCompanyName.Location = new System.Drawing.Point(10, 47);
            this.labelCompanyName.Name = A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("usY*NW0sK-I(cqi9*=sg");
            this.labelCompanyName.Size = new System.Drawing.Size(25, 13);
            this.labelCompanyName.TabIndex = 3;
            this.labelCompanyName.Text = A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("p");
            // 
            // labLicenceType
            // 
            this.labLicenceType.AutoSize = true;
            this.labLicenceType.Location = new System.Drawing.Point(10, 72);
            this.labLicenceType.Name = A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("llvgs;oXZW");
            this.labLicenceType.Size = new System.Drawing.Size(25, 13);
            this.labLicenceType.TabIndex = 4;
            this.labLicenceType.Text = A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("");
            // 
            // labLicenceTo
            // 
            this.labLicenceTo.AutoSize = true;
            this.labLicenceTo.Location = new System.Drawing.Point(10, 90);
            this.labLicenceTo.Name = A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("dhfgsVIWeW913igs");
            this.labLicenceTo.Size = new System.Drawing.Size(25, 13);
            this.labLicenceTo.TabIndex = 5;
            this.labLicenceTo.Text = A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("");
            // 
            // labExpiredDate
            // 
            this.labExpiredDate.AutoSize = true;
            this.labExpiredDate.Location = new System.Drawing.Point(10, 108);
            this.labExpiredDate.Name = A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("qxgsk>B~e");
            this.labExpiredDate.Size = new System.Drawing.Size(25, 13);
            this.labExpiredDate.TabIndex = 6;
            this.labExpiredDate.Text = A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("");
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(296, 209);
            this.okButton.Name = A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("dUVEdoUA^");
            this.okButton.Size = new System.Drawing.Size(65, 22);
            this.okButton.TabIndex = 7;
            this.okButton.Text = A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("M(SWpKo");
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.logoPictureBox.Image = global::DaldeRex.Properties.Resources.GetLogoBitmap();
            this.logoPictureBox.Location = new System.Drawing.Point(19, 36);
            this.logoPictureBox.Name = A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("ylnsgbigs}gSsWrsgs");
            this.logoPictureBox.Size = new System.Drawing.Size(86, 87);
            this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.logoPictureBox.TabIndex = 0;
            this.logoPictureBox.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.labelProductName);
            this.panel1.Controls.Add(this.labelCopyright);
            this.panel1.Controls.Add(this.labExpiredDate);
            this.panel1.Controls.Add(this.labelCompanyName);
            this.panel1.Controls.Add(this.labLicenceTo);
            this.panel1.Controls.Add(this.labLicenceType);
            this.panel1.Location = new System.Drawing.Point(111, 36);
            this.panel1.Name = A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("dgknlzumgsbR8HWQgs");
            this.panel1.Size = new System.Drawing.Size(256, 134);
            this.panel1.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 90);
            this.label4.Name = A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("(dÖ`s~ T\n");
            this.label4.Size = new System.Drawing.Size(25, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("");
            // 
            // AboutBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(378, 242);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.logoPictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("hgsdMW}g-8O6N");
            this.Padding = new System.Windows.Forms.Padding(9);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = A6fgsRoXDeBLJMbchIAd.E6TgsA6YXde("PKgsoI[W8MVo9HKe)");
            this.Shown += new System.EventHandler(this.AboutBox_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox logoPictureBox;
        private System.Windows.Forms.Label labelProductName;
        private System.Windows.Forms.Label labelCopyright;
        private System.Windows.Forms.Label labelCompanyName;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// These three labels are public, unlike the other controls, so code outside the form can
        /// set their text directly.
        /// </summary>
        public System.Windows.Forms.Label labLicenceType;
        public System.Windows.Forms.Label labLicenceTo;
        public System.Windows.Forms.Label labExpiredDate;
        private System.Windows.Forms.Label label4;
    }
}
