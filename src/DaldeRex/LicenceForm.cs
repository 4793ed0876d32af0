/*
 * Lets the user import a licence key file, checks it and shows the licensee, licence type and
 * expiry, and displays this machine's board identifier for the user to copy. The constructor fills
 * the read-only board box from LicenceInfo.GetBoardId. Import reads the chosen file's bytes and
 * passes them to CheckLicenceKey. That method validates the bytes with a LicenceKeyManager, reads
 * the licence details, stamps the last-used time and rewrites the key to AppText.licenceFile.
 * Callers read the public licenceIsValide and licenceInfo fields once the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LicenceManager;
using System.IO;

namespace DaldeRex
{
    public class LicenceForm : Form
    {
        #region Constructors
        // Initialisation du formulaire
        public LicenceForm()
        {
            InitializeComponent();
            textBoxBoardId.Text = LicenceInfo.GetBoardId();
            // Starts as false, so a dialog closed without a successful import reports no valid
            // licence to its caller.
            licenceIsValide = false;

        } 
        
        #endregion

        #region private procedures

        // Gestion de l'evenement OnClick sur le bouton Import 
        // pour sélectionner le fichier de licence
        private void ButtonImportClick(object sender, EventArgs e)
        {
            byte[] lkey = null;
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                // Define open dialog properties
                dlg.DefaultExt = AppText.DefaultExt;
                dlg.FileName = AppText.FileName;
                dlg.Filter = AppText.Filter;
                dlg.Title = AppText.Title;

                // Show open file dialog box
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The whole file is read into memory, and these bytes go to validation
                    // unchanged.
                    lkey = File.ReadAllBytes(dlg.FileName);

                    // Check licence key validity
                    licenceIsValide = CheckLicenceKey(lkey);

                    if (licenceIsValide)
                    {
                        lbLicenceName.Text = AppText.Licensee + licenceInfo.Name;
                        lbLicenceType.Text = AppText.licenceType + licenceInfo.LicenceType;
                        // Only a trial licence shows its end date, formatted with
                        // AppText.dateTimeFormat; every other type shows the unlimited-use text.
                        if (licenceInfo.LicenceType == LicenceType.Trial)
                            lbLicenceXepire.Text = AppText.LimitedTo + licenceInfo.EndDate.ToString(AppText.dateTimeFormat);
                        else
                            lbLicenceXepire.Text = AppText.IlimitedUse;

                    }
                }
            }
            catch (Exception exp)
            {
                // Reached on file read errors and on the invalid-key exception; the info labels
                // keep whatever text they had before.
                System.Windows.Forms.MessageBox.Show(exp.Message, AppText.Error,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                licenceIsValide = false;
            }
        }

        // Gestion de l'evenement OnClick sur le bouton Cancel
        private void ButtonCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region public procedure
        // Vérifier la clé de la licence donnée
        public bool CheckLicenceKey(byte[] lkey)
        {
            bool checkLicenceKey = false;

            // The same manager, key and AES algorithm are used to validate, read and regenerate,
            // so the rewritten file passes the next check made this way.
            LicenceKeyManager licenceKeyManager = new LicenceKeyManager(AppText.securityKey);

            // Check licence key validity
            if (!licenceKeyManager.Validate(lkey, LicenceManager.Algorithm.AES))
                throw (new Exception(AppText.errorMessage));

            // Retrieve licence key information
            licenceInfo = licenceKeyManager.GetLicenceInfo(lkey, LicenceManager.Algorithm.AES);

            // Update last used date
            licenceInfo.LastUsedDate = System.DateTime.Now;

            // Regenerate licence file with last used date update
            byte[] data = licenceKeyManager.GenerateKey(licenceInfo, LicenceManager.Algorithm.AES);

            // Save the updated brand new created file
            FileStream floutput = new FileStream(AppText.licenceFile, FileMode.Create);

            // FileMode.Create truncates or creates the file, so after each successful check it
            // holds the regenerated key, even when lkey was read from that same file.
            floutput.Write(data, 0, data.Length);
            floutput.Close();
            checkLicenceKey = true;
            // True is the only value returned; an invalid key leaves the method through the throw
            // above.
            return checkLicenceKey;
        } // CheckLicenceKey

        // Gestion de l'evenement OnClick sur le LinkLabel
        // Pour afficher la page d'acceuill de IXNOVIA
        private void LinkLabelContact_LinkClicked(object sender,
        LinkLabelLinkClickedEventArgs e)
        {
            // Specify that the link was visited.
            System.Diagnostics.Process.Start(AppText.link + linkLabelContact.Text);
            // The link target is AppText.link followed by the label's own text.
            this.linkLabelContact.LinkVisited = true;
        }
        #endregion

        #region protected procedures
        // Libération des ressources.
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent here never assigns components, so it stays null and only
            // base.Dispose runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region private variable

        private Panel panel1;
        private TextBox textBoxBoardId;
        private Label lbBoardID;
        private Button buttonCancel;
        private Button buttonImport;
        private GroupBox groupBoxLicenceInfo;
        private Label lbLicenceXepire;
        private Label lbLicenceType;
        private Label lbLicenceName;
        private Panel panel2;
        private Label label1;
        private Label label4;
        private Label label5;
        private LinkLabel linkLabelContact;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region public variable
        /// <summary>
        /// MainForm.CheckLicence reads both fields after ShowDialog returns. licenceInfo stays null
        /// unless a key got past validation.
        /// </summary>
        public bool licenceIsValide = false;
        public LicenceInfo licenceInfo = null;
        #endregion

        #region designer

        // Création des composants graphiques et affectation des evenements
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxBoardId = new System.Windows.Forms.TextBox();
            this.lbBoardID = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonImport = new System.Windows.Forms.Button();
            this.groupBoxLicenceInfo = new System.Windows.Forms.GroupBox();
            this.lbLicenceXepire = new System.Windows.Forms.Label();
            this.lbLicenceType = new System.Windows.Forms.Label();
            this.lbLicenceName = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabelContact = new System.Windows.Forms.LinkLabel();
            this.panel1.SuspendLayout();
            this.groupBoxLicenceInfo.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.textBoxBoardId);
            this.panel1.Controls.Add(this.lbBoardID);
            this.panel1.Location = new System.Drawing.Point(37, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(623, 40);
            this.panel1.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(216, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "para la valorización de la licencia DaldeRex";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 6);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(221, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Por favor copia bien el código ID-Board de esta máquina:";
            // 
            // textBoxBoardId
            // 
            this.textBoxBoardId.Location = new System.Drawing.Point(238, 7);
            this.textBoxBoardId.Name = "textBoxBoardId";
            this.textBoxBoardId.ReadOnly = true;
            this.textBoxBoardId.Size = new System.Drawing.Size(380, 20);
            this.textBoxBoardId.TabIndex = 1;
            // 
            // lbBoardID
            // 
            this.lbBoardID.AutoSize = true;
            this.lbBoardID.Location = new System.Drawing.Point(3, 5);
            this.lbBoardID.Name = "lbBoardID";
            this.lbBoardID.Size = new System.Drawing.Size(232, 13);
            this.lbBoardID.TabIndex = 0;
            this.lbBoardID.Text = "Id-Board de esta máquina es el siguiente :";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(333, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(132, 25);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancelar";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancelClick);
            // 
            // buttonImport
            // 
            this.buttonImport.Location = new System.Drawing.Point(475, 5);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(132, 25);
            this.buttonImport.TabIndex = 4;
            this.buttonImport.Text = "Importar..";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.ButtonImportClick);
            // 
            // groupBoxLicenceInfo
            // 
            this.groupBoxLicenceInfo.Controls.Add(this.lbLicenceXepire);
            this.groupBoxLicenceInfo.Controls.Add(this.lbLicenceType);
            this.groupBoxLicenceInfo.Controls.Add(this.lbLicenceName);
            this.groupBoxLicenceInfo.Location = new System.Drawing.Point(38, 80);
            this.groupBoxLicenceInfo.Name = "groupBoxLicenceInfo";
            this.groupBoxLicenceInfo.Size = new System.Drawing.Size(622, 70);
            this.groupBoxLicenceInfo.TabIndex = 5;
            this.groupBoxLicenceInfo.TabStop = false;
            this.groupBoxLicenceInfo.Text = "Información de la licencia";
            // 
            // lbLicenceXepire
            // 
            this.lbLicenceXepire.AutoSize = true;
            this.lbLicenceXepire.Location = new System.Drawing.Point(6, 50);
            this.lbLicenceXepire.Name = "lbLicenceXepire";
            this.lbLicenceXepire.Size = new System.Drawing.Size(102, 13);
            this.lbLicenceXepire.TabIndex = 2;
            this.lbLicenceXepire.Text = "de expiración date";
            // 
            // lbLicenceType
            // 
            this.lbLicenceType.AutoSize = true;
            this.lbLicenceType.Location = new System.Drawing.Point(6, 33);
            this.lbLicenceType.Name = "lbLicenceType";
            this.lbLicenceType.Size = new System.Drawing.Size(105, 13);
            this.lbLicenceType.TabIndex = 1;
            this.lbLicenceType.Text = "tipo de la licencia";
            // 
            // lbLicenceName
            // 
            this.lbLicenceName.AutoSize = true;
            this.lbLicenceName.Location = new System.Drawing.Point(6, 16);
            this.lbLicenceName.Name = "lbLicenceName";
            this.lbLicenceName.Size = new System.Drawing.Size(106, 13);
            this.lbLicenceName.TabIndex = 0;
            this.lbLicenceName.Text = "nombre del cliente";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.buttonCancel);
            this.panel2.Controls.Add(this.buttonImport);
            this.panel2.Location = new System.Drawing.Point(38, 155);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(622, 35);
            this.panel2.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(103, 205);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(468, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Por todos usos contactarse : commercial.sales@contoso.example pour enviar su identificación" +
    " ID-Board.";
            // 
            // linkLabelContact
            // 
            this.linkLabelContact.AutoSize = true;
            this.linkLabelContact.Location = new System.Drawing.Point(27, 205);
            this.linkLabelContact.Name = "linkLabelContact";
            this.linkLabelContact.Size = new System.Drawing.Size(70, 13);
            this.linkLabelContact.TabIndex = 8;
            this.linkLabelContact.TabStop = true;
            this.linkLabelContact.Text = "ixnovia-scrum";
            this.linkLabelContact.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelContact_LinkClicked);
            // 
            // LicenceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(695, 232);
            this.Controls.Add(this.linkLabelContact);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.groupBoxLicenceInfo);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "LicenceForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Licencia";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBoxLicenceInfo.ResumeLayout(false);
            this.groupBoxLicenceInfo.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        } 
        #endregion
    }
}
