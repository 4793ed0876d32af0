/*
 * Edits and tests the settings for two PostgreSQL databases: the N fields sit in the upper
 * "Insights Database" group and the C fields in the lower "Customer Database" group. The settings
 * are kept in an XML settings file. The constructor loads that file, or creates and saves one with
 * defaults, and copies its fifteen values into the text boxes. Any edit enables Save, which writes
 * all fields back and disables the button again. Test opens both databases, reads one table's
 * column layout from each and reports whether their column names and types match.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.IO;
using System.Xml;
using XmlSettings;
using Npgsql;

namespace DaldeRex
{
    public class databasesConfig : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label cpltlab;
        private Label cplmdlab;
        private Label cpltlab1;
        private Label cplmdlab1;
        private Label cpltlab2;
        private Label cpltlab3;
        private Button ClsBtn;
        private Button SveBtn;
        public TextBox NHost;
        public TextBox NPort;
        public TextBox NUser;
        public TextBox NPassword;
        public TextBox NDatabaseName;
        public TextBox NSchemaName;
        public TextBox NTableName;
        public TextBox CTableName;
        public TextBox CSchemaName;
        public TextBox CDatabaseName;
        public TextBox CPassword;
        public TextBox CUser;
        public TextBox CPort;
        public TextBox CHost;
        /// <summary>
        /// Its value sets the connection timeout for both databases in the Test handler, not only
        /// the C one.
        /// </summary>
        public TextBox CTimeOut;
        private Label cpltlab4;
        private Label cpltlab5;
        private Label cpltlab6;
        private Label cpltlab7;
        private Panel panel1;
        private Panel panel2;
        private Button dbtest;
        /// <summary>
        /// Shared by the constructor and the Save handler; stays null if the constructor throws
        /// before it is assigned.
        /// </summary>
        XmlSettings.SettingsFile ap_set = null;
        private System.ComponentModel.IContainer components = null;
        public databasesConfig()
        {
            // Must run first, because the text boxes filled below are created here and would still
            // be null otherwise.
            InitializeComponent();
            try
            {
                //Read Config File from default path or define path
                if (File.Exists(AppText.sConfigFile)) { ap_set = new XmlSettings.SettingsFile(AppText.sConfigFile); }
                else
                {
                    // With no file yet, a settings object is built in memory from the defaults and
                    // saved, so the reads below find every key and the next start loads the file
                    // instead.
                    ap_set = new XmlSettings.SettingsFile();
                    ap_set.FileName = AppText.sConfigFile;
                    //Creating Xml Elements
                    ap_set.AddElement(AppText.NHost1, AppText.df6); ap_set.AddElement(AppText.NPort1, AppText.df7); ap_set.AddElement(AppText.NUser1, AppText.df8); ap_set.AddElement(AppText.NPassword1, AppText.df9);
                    ap_set.AddElement(AppText.NDatabaseName1, AppText.df10); ap_set.AddElement(AppText.NSchemaName1, AppText.df11); ap_set.AddElement(AppText.NTableName1, AppText.df12); ap_set.AddElement(AppText.CHost1, AppText.df13);
                    ap_set.AddElement(AppText.CPort1, AppText.df14); ap_set.AddElement(AppText.CUser1, AppText.df15); ap_set.AddElement(AppText.CPassword1, AppText.df16); ap_set.AddElement(AppText.CDatabaseName1, AppText.df17);
                    ap_set.AddElement(AppText.CSchemaName1, AppText.df18); ap_set.AddElement(AppText.CTableName1, AppText.df19); ap_set.AddElement(AppText.CTimeOut1, AppText.df20);

                    ap_set.Save();
                }
                
                //Assigning Read Xml Values to Objects
                NHost.Text = ap_set.GetElement(AppText.NHost1); NPort.Text = ap_set.GetElement(AppText.NPort1); NUser.Text = ap_set.GetElement(AppText.NUser1); NPassword.Text = ap_set.GetElement(AppText.NPassword1); NDatabaseName.Text = ap_set.GetElement(AppText.NDatabaseName1);
                // Each Text assignment raises TextChanged, which enables Save, so Save is disabled
                // again after all fifteen values are set and a freshly loaded form shows nothing
                // to save.
                NSchemaName.Text = ap_set.GetElement(AppText.NSchemaName1); NTableName.Text = ap_set.GetElement(AppText.NTableName1); CHost.Text = ap_set.GetElement(AppText.CHost1); CPort.Text = ap_set.GetElement(AppText.CPort1); CUser.Text = ap_set.GetElement(AppText.CUser1);
                CPassword.Text = ap_set.GetElement(AppText.CPassword1); CDatabaseName.Text = ap_set.GetElement(AppText.CDatabaseName1); CSchemaName.Text = ap_set.GetElement(AppText.CSchemaName1); CTableName.Text = ap_set.GetElement(AppText.CTableName1); CTimeOut.Text = ap_set.GetElement(AppText.CTimeOut1);
                //Assign Default Style to Control
                this.SveBtn.Enabled = false;
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, AppText.msg1, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }        

        /// <summary>
        /// Closes without writing, so edits not yet saved are dropped.
        /// </summary>
        private void ClsBtnclk(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Writes all fifteen fields, changed or not, then saves and disables Save until the next
        /// edit.
        /// </summary>
        private void SveBtnclk(object sender, EventArgs e)
        {
            // A file that failed to load in the constructor is written anew from the fields.
            if (ap_set == null) { ap_set = new XmlSettings.SettingsFile(); ap_set.FileName = AppText.sConfigFile; }
            //Update value in Variables
            ap_set.UpdateElement(AppText.NHost1, NHost.Text); ap_set.UpdateElement(AppText.NPort1, NPort.Text); ap_set.UpdateElement(AppText.NUser1, NUser.Text); ap_set.UpdateElement(AppText.NPassword1, NPassword.Text);
            ap_set.UpdateElement(AppText.NDatabaseName1, NDatabaseName.Text); ap_set.UpdateElement(AppText.NSchemaName1, NSchemaName.Text); ap_set.UpdateElement(AppText.NTableName1, NTableName.Text); ap_set.UpdateElement(AppText.CHost1, CHost.Text);
            ap_set.UpdateElement(AppText.CPort1, CPort.Text); ap_set.UpdateElement(AppText.CUser1, CUser.Text); ap_set.UpdateElement(AppText.CPassword1, CPassword.Text); ap_set.UpdateElement(AppText.CDatabaseName1, CDatabaseName.Text);
            ap_set.UpdateElement(AppText.CSchemaName1, CSchemaName.Text); ap_set.UpdateElement(AppText.CTableName1, CTableName.Text); ap_set.UpdateElement(AppText.CTimeOut1, CTimeOut.Text);
            //Save Xml Config File
            ap_set.Save();
            //Change Button Style
            this.SveBtn.Enabled = false;
        }
        /// <summary>
        /// Handles TextChanged for every text box on the form; it only marks that there are edits
        /// to save.
        /// </summary>
        private void TChangedevt(object sender, EventArgs e)
        {
            //Change Button Style
            this.SveBtn.Enabled = true;
           
        }
        /// <summary>
        /// Accepts either a double-quoted name of one or more non-quote characters or a bare name
        /// that starts with a letter or underscore and continues with letters, digits, underscore
        /// or $. For example public and "My Table" pass, while 1abc, a.b, an empty string and null
        /// fail.
        /// </summary>
        private static bool IsSafeIdentifier(string name)
        {
            return name != null && System.Text.RegularExpressions.Regex.IsMatch(name, "^(\"[^\"]+\"|[\\p{L}_][\\p{L}\\p{N}_$]*)$");
        }
        private void dbconnclk(object sender, EventArgs e)
        {
            int connectionTimeout  = 0;
            Npgsql.NpgsqlConnection npgsqlConnection = null;
            System.Data.DataTable nconndt = new System.Data.DataTable();
            Npgsql.NpgsqlConnection cpgsqlConnection = null;
            System.Data.DataTable cconndt = new System.Data.DataTable();

            try
            {
                // An empty or non-numeric CTimeOut leaves connectionTimeout at 0 without an error,
                // e.g. abc gives 0.
                try { connectionTimeout = Convert.ToInt32(CTimeOut.Text); } catch { }
                // The first string always carries a Timeout key, either the parsed value or 0.
                String connectionString = "Host=" + NHost.Text + ";Username=" + NUser.Text + ";Password=" + NPassword.Text + ";Database=" + NDatabaseName.Text + ";Port=" + NPort.Text + ";Timeout="+ connectionTimeout;
                String cconnectionString = null;

                // With CTimeOut 30, both strings get Timeout=30 and the second also sets No Reset
                // On Close. With 0 or abc, the second string has no Timeout key and sets Include
                // Error Detail and a public search path instead. Both variants require SSL and set
                // Command Timeout=0.
                if (connectionTimeout > 0)
                {
                    cconnectionString = "Host=" + CHost.Text + ";Username=" + CUser.Text + ";Password=" + CPassword.Text + ";Database=" + CDatabaseName.Text + ";Port=" + CPort.Text + ";SSL Mode=Require;Timeout=" + CTimeOut.Text + ";Command Timeout=0;No Reset On Close=true";
                }
                else
                {
                    cconnectionString = "Host=" + CHost.Text + ";Username=" + CUser.Text + ";Password=" + CPassword.Text + ";Database=" + CDatabaseName.Text + ";Port=" + CPort.Text + ";Include Error Detail=true;SSL Mode=Require;SearchPath=public;Command Timeout=0";
                }

                //Test Database connection
                npgsqlConnection = new NpgsqlConnection(connectionString);
                // The first database opens before the names are checked, so a failed connection is
                // reported ahead of a bad name.
                npgsqlConnection.Open();

                // The four names are joined into SQL text below, so all of them must pass
                // IsSafeIdentifier before any query runs.
                if (!IsSafeIdentifier(NSchemaName.Text) || !IsSafeIdentifier(NTableName.Text) || !IsSafeIdentifier(CSchemaName.Text) || !IsSafeIdentifier(CTableName.Text))
                    throw (new Exception("Invalid schema or table name."));

                //Read NSchemaName Coulms
                NpgsqlCommand ncelcmd = npgsqlConnection.CreateCommand();
                // where 1=2 matches no rows, so Fill only builds the table's column names and
                // types.
                ncelcmd.CommandText = "select * from " + NSchemaName.Text + '.' + NTableName.Text + " where 1=2;";
                NpgsqlDataAdapter ndadp = new NpgsqlDataAdapter(ncelcmd);
                ndadp.Fill(nconndt);

                // The second database is opened only after the first table's columns were read.
                cpgsqlConnection = new NpgsqlConnection(cconnectionString);
                cpgsqlConnection.Open();

                //Read CSchemaName Coulms
                NpgsqlCommand ccelcmd = cpgsqlConnection.CreateCommand();
                ccelcmd.CommandText = " select * from " + CSchemaName.Text + '.' + CTableName.Text + " where 1=2;";
                NpgsqlDataAdapter cdadp = new NpgsqlDataAdapter(ccelcmd);
                cdadp.Fill(cconndt);

                //Check NSchemaName and CSchemaName Coulm Size
                if (nconndt.Columns.Count != cconndt.Columns.Count) throw (new Exception(AppText.msg2));

                //Check each Coulm Name and DataType
                for (int i = 0; i < cconndt.Columns.Count; i++)
                {
                    // Columns are found by name rather than position, so the same columns in a
                    // different order still pass.
                    if (nconndt.Columns.Contains(cconndt.Columns[i].ColumnName))
                    {
                        int columnIndex = nconndt.Columns.IndexOf(cconndt.Columns[i].ColumnName);
                        // Compares the .NET types Npgsql maps the columns to, so for example an
                        // int4 column (Int32) against an int8 column (Int64) fails.
                        if (cconndt.Columns[i].DataType != nconndt.Columns[columnIndex].DataType)

                            throw (new Exception(AppText.msg3));
                    }
                    else
                        throw (new Exception(AppText.msg4));

                }

                // Reached only when the column count, every name and every type matched.
                MessageBox.Show(AppText.msg5, AppText.titl2, MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (Exception ex) { MessageBox.Show(ex.Message, AppText.msg6, MessageBoxButtons.OK, MessageBoxIcon.Error); }
            finally
            {
                // Null-conditional because an exception can occur before either connection is
                // created; both are closed whether the test passed or failed.
                npgsqlConnection?.Close();
                cpgsqlConnection?.Close();
            }

        }

        protected override void Dispose(bool disposing)
        {

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout: panel2 is the toolbar with Test, Save and Close. panel1 holds the N
        /// fields under "Insights Database" and the C fields plus Timeout under "Customer
        /// Database". Both password boxes mask input with '*', and every text box is wired to
        /// TChangedevt.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(databasesConfig));
            this.cpltlab = new System.Windows.Forms.Label();
            this.cplmdlab = new System.Windows.Forms.Label();
            this.cpltlab1 = new System.Windows.Forms.Label();
            this.cplmdlab1 = new System.Windows.Forms.Label();
            this.cpltlab2 = new System.Windows.Forms.Label();
            this.cpltlab3 = new System.Windows.Forms.Label();
            this.cpltlab4 = new System.Windows.Forms.Label();
            this.NHost = new System.Windows.Forms.TextBox();
            this.NPort = new System.Windows.Forms.TextBox();
            this.NUser = new System.Windows.Forms.TextBox();
            this.NPassword = new System.Windows.Forms.TextBox();
            this.NDatabaseName = new System.Windows.Forms.TextBox();
            this.NSchemaName = new System.Windows.Forms.TextBox();
            this.NTableName = new System.Windows.Forms.TextBox();
            this.CTableName = new System.Windows.Forms.TextBox();
            this.CSchemaName = new System.Windows.Forms.TextBox();
            this.CDatabaseName = new System.Windows.Forms.TextBox();
            this.CPassword = new System.Windows.Forms.TextBox();
            this.CUser = new System.Windows.Forms.TextBox();
            this.CPort = new System.Windows.Forms.TextBox();
            this.CHost = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.SveBtn = new System.Windows.Forms.Button();
            this.ClsBtn = new System.Windows.Forms.Button();
            this.CTimeOut = new System.Windows.Forms.TextBox();
            this.cpltlab5 = new System.Windows.Forms.Label();
            this.cpltlab6 = new System.Windows.Forms.Label();
            this.cpltlab7 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dbtest = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cpltlab
            // 
            this.cpltlab.AutoSize = true;
            this.cpltlab.Location = new System.Drawing.Point(23, 9);
            this.cpltlab.Name = "cpltlab";
            this.cpltlab.Size = new System.Drawing.Size(106, 13);
            this.cpltlab.TabIndex = 0;
            this.cpltlab.Text = "Insights Database";
            // 
            // cplmdlab
            // 
            this.cplmdlab.AutoSize = true;
            this.cplmdlab.Location = new System.Drawing.Point(23, 34);
            this.cplmdlab.Name = "cplmdlab";
            this.cplmdlab.Size = new System.Drawing.Size(29, 13);
            this.cplmdlab.TabIndex = 1;
            this.cplmdlab.Text = "Host";
            // 
            // cpltlab1
            // 
            this.cpltlab1.AutoSize = true;
            this.cpltlab1.Location = new System.Drawing.Point(23, 59);
            this.cpltlab1.Name = "cpltlab1";
            this.cpltlab1.Size = new System.Drawing.Size(43, 13);
            this.cpltlab1.TabIndex = 2;
            this.cpltlab1.Text = "Port";
            // 
            // cplmdlab1
            // 
            this.cplmdlab1.AutoSize = true;
            this.cplmdlab1.Location = new System.Drawing.Point(23, 84);
            this.cplmdlab1.Name = "cplmdlab1";
            this.cplmdlab1.Size = new System.Drawing.Size(53, 13);
            this.cplmdlab1.TabIndex = 3;
            this.cplmdlab1.Text = "UserId";
            // 
            // cpltlab2
            // 
            this.cpltlab2.AutoSize = true;
            this.cpltlab2.Location = new System.Drawing.Point(23, 109);
            this.cpltlab2.Name = "cpltlab2";
            this.cpltlab2.Size = new System.Drawing.Size(52, 13);
            this.cpltlab2.TabIndex = 4;
            this.cpltlab2.Text = "Password";
            // 
            // cpltlab3
            // 
            this.cpltlab3.AutoSize = true;
            this.cpltlab3.Location = new System.Drawing.Point(23, 134);
            this.cpltlab3.Name = "cpltlab3";
            this.cpltlab3.Size = new System.Drawing.Size(42, 13);
            this.cpltlab3.TabIndex = 5;
            this.cpltlab3.Text = "Database";
            // 
            // NHost
            // 
            this.NHost.Location = new System.Drawing.Point(147, 32);
            this.NHost.Name = "NHost";
            this.NHost.Size = new System.Drawing.Size(393, 20);
            this.NHost.TabIndex = 7;
            this.NHost.TextChanged += new System.EventHandler(this.TChangedevt);
            // 
            // NPort
            // 
            this.NPort.Location = new System.Drawing.Point(147, 57);
            this.NPort.Name = "NPort";
            this.NPort.Size = new System.Drawing.Size(65, 20);
            this.NPort.TabIndex = 8;
            this.NPort.TextChanged += new System.EventHandler(this.TChangedevt);
            // 
            // NUser
            // 
            this.NUser.Location = new System.Drawing.Point(147, 82);
            this.NUser.Name = "NUser";
            this.NUser.Size = new System.Drawing.Size(393, 20);
            this.NUser.TabIndex = 9;
            this.NUser.TextChanged += new System.EventHandler(this.TChangedevt);
            // 
            // NPassword
            // 
            this.NPassword.Location = new System.Drawing.Point(147, 107);
            this.NPassword.Name = "NPassword";
            this.NPassword.PasswordChar = '*';
            this.NPassword.Size = new System.Drawing.Size(393, 20);
            this.NPassword.TabIndex = 10;
            this.NPassword.TextChanged += new System.EventHandler(this.TChangedevt);
            // 
            // NDatabaseName
            // 
            this.NDatabaseName.Location = new System.Drawing.Point(147, 132);
            this.NDatabaseName.Name = "NDatabaseName";
            this.NDatabaseName.Size = new System.Drawing.Size(393, 20);
            this.NDatabaseName.TabIndex = 11;
            this.NDatabaseName.TextChanged += new System.EventHandler(this.TChangedevt);
            // 
            // NSchemaName
            // 
            this.NSchemaName.Location = new System.Drawing.Point(147, 157);
            this.NSchemaName.Name = "NSchemaName";
            this.NSchemaName.Size = new System.Drawing.Size(393, 20);
            this.NSchemaName.TabIndex = 12;
            this.NSchemaName.TextChanged += new System.EventHandler(this.TChangedevt);
            // 
            // NTableName
            // 
            this.NTableName.Location = new System.Drawing.Point(147, 182);
            this.NTableName.Name = "NTableName";
            this.NTableName.Size = new System.Drawing.Size(393, 20);
            this.NTableName.TabIndex = 13;
            this.NTableName.TextChanged += new System.EventHandler(this.TChangedevt);
            // 
            // CTableName
            // 
            this.CTableName.Location = new System.Drawing.Point(147, 365);
            this.CTableName.Name = "CTableName";
            this.CTableName.Size = new System.Drawing.Size(393, 20);
            this.CTableName.TabIndex = 26;
            this.CTableName.TextChanged += new System.EventHandler(this.TChangedevt);
            // 
            // CSchemaName
            // 
            this.CSchemaName.Location = new System.Drawing.Point(147, 340);
            this.CSchemaName.Name = "CSchemaName";
            this.CSchemaName.Size = new System.Drawing.Size(393, 20);
            this.CSchemaName.TabIndex = 25;
            this.CSchemaName.TextChanged += new System.EventHandler(this.TChangedevt);
            // 
            // CDatabaseName
            // 
            this.CDatabaseName.Location = new System.Drawing.Point(147, 315);
            this.CDatabaseName.Name = "CDatabaseName";
            this.CDatabaseName.Size = new System.Drawing.Size(393, 20);
            this.CDatabaseName.TabIndex = 23;
            this.CDatabaseName.TextChanged += new System.EventHandler(this.TChangedevt);
            // 
            // CPassword
            // 
            this.CPassword.Location = new System.Drawing.Point(147, 290);
            this.CPassword.Name = "CPassword";
            this.CPassword.PasswordChar = '*';
            this.CPassword.Size = new System.Drawing.Size(393, 20);
            this.CPassword.TabIndex = 22;
            this.CPassword.TextChanged += new System.EventHandler(this.TChangedevt);
            // 
            // CUser
            // 
            this.CUser.Location = new System.Drawing.Point(147, 265);
            this.CUser.Name = "CUser";
            this.CUser.Size = new System.Drawing.Size(393, 20);
            this.CUser.TabIndex = 21;
            this.CUser.TextChanged += new System.EventHandler(this.TChangedevt);
            // 
            // CPort
            // 
            this.CPort.Location = new System.Drawing.Point(147, 240);
            this.CPort.Name = "CPort";
            this.CPort.Size = new System.Drawing.Size(65, 20);
            this.CPort.TabIndex = 20;
            this.CPort.TextChanged += new System.EventHandler(this.TChangedevt);
            // 
            // CHost
            // 
            this.CHost.Location = new System.Drawing.Point(147, 215);
            this.CHost.Name = "CHost";
            this.CHost.Size = new System.Drawing.Size(393, 20);
            this.CHost.TabIndex = 19;
            this.CHost.TextChanged += new System.EventHandler(this.TChangedevt);
            // 
            // cpltlab4
            // 
            this.cpltlab4.AutoSize = true;
            this.cpltlab4.Location = new System.Drawing.Point(23, 200);
            this.cpltlab4.Name = "cpltlab4";
            this.cpltlab4.Size = new System.Drawing.Size(97, 13);
            this.cpltlab4.TabIndex = 6;
            this.cpltlab4.Text = "Customer Database";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 217);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 28;
            this.label1.Text = "Host";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 242);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 29;
            this.label2.Text = "Port";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 267);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 30;
            this.label3.Text = "UserId";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(23, 292);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 13);
            this.label4.TabIndex = 31;
            this.label4.Text = "Password";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(23, 317);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(52, 13);
            this.label5.TabIndex = 32;
            this.label5.Text = "Database";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(23, 342);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 13);
            this.label6.TabIndex = 33;
            this.label6.Text = "Schema";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(23, 367);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(37, 13);
            this.label7.TabIndex = 34;
            this.label7.Text = "Table";
            // 
            // SveBtn
            // 
            this.SveBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SveBtn.Image = ((System.Drawing.Image)(resources.GetObject("SveBtn.Image")));
            this.SveBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SveBtn.Location = new System.Drawing.Point(381, 4);
            this.SveBtn.Name = "SveBtn";
            this.SveBtn.Size = new System.Drawing.Size(60, 23);
            this.SveBtn.TabIndex = 36;
            this.SveBtn.Text = "Save";
            this.SveBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.SveBtn.UseVisualStyleBackColor = true;
            this.SveBtn.Click += new System.EventHandler(this.SveBtnclk);
            // 
            // ClsBtn
            // 
            this.ClsBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ClsBtn.Image = ((System.Drawing.Image)(resources.GetObject("ClsBtn.Image")));
            this.ClsBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ClsBtn.Location = new System.Drawing.Point(447, 4);
            this.ClsBtn.Name = "ClsBtn";
            this.ClsBtn.Size = new System.Drawing.Size(60, 23);
            this.ClsBtn.TabIndex = 37;
            this.ClsBtn.Text = "Close";
            this.ClsBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ClsBtn.UseVisualStyleBackColor = true;
            this.ClsBtn.Click += new System.EventHandler(this.ClsBtnclk);
            // 
            // CTimeOut
            // 
            this.CTimeOut.Location = new System.Drawing.Point(147, 390);
            this.CTimeOut.Name = "CTimeOut";
            this.CTimeOut.Size = new System.Drawing.Size(65, 20);
            this.CTimeOut.TabIndex = 38;
            this.CTimeOut.TextChanged += new System.EventHandler(this.TChangedevt);
            // 
            // cpltlab5
            // 
            this.cpltlab5.AutoSize = true;
            this.cpltlab5.Location = new System.Drawing.Point(23, 392);
            this.cpltlab5.Name = "cpltlab5";
            this.cpltlab5.Size = new System.Drawing.Size(47, 13);
            this.cpltlab5.TabIndex = 39;
            this.cpltlab5.Text = "Timeout";
            // 
            // cpltlab6
            // 
            this.cpltlab6.AutoSize = true;
            this.cpltlab6.Location = new System.Drawing.Point(23, 159);
            this.cpltlab6.Name = "cpltlab6";
            this.cpltlab6.Size = new System.Drawing.Size(42, 13);
            this.cpltlab6.TabIndex = 41;
            this.cpltlab6.Text = "Schema";
            // 
            // cpltlab7
            // 
            this.cpltlab7.AutoSize = true;
            this.cpltlab7.Location = new System.Drawing.Point(23, 184);
            this.cpltlab7.Name = "cpltlab7";
            this.cpltlab7.Size = new System.Drawing.Size(37, 13);
            this.cpltlab7.TabIndex = 42;
            this.cpltlab7.Text = "Table";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.cpltlab);
            this.panel1.Controls.Add(this.cpltlab5);
            this.panel1.Controls.Add(this.cpltlab6);
            this.panel1.Controls.Add(this.cpltlab7);
            this.panel1.Controls.Add(this.cplmdlab);
            this.panel1.Controls.Add(this.CTimeOut);
            this.panel1.Controls.Add(this.cpltlab1);
            this.panel1.Controls.Add(this.cplmdlab1);
            this.panel1.Controls.Add(this.cpltlab2);
            this.panel1.Controls.Add(this.CTableName);
            this.panel1.Controls.Add(this.cpltlab3);
            this.panel1.Controls.Add(this.CSchemaName);
            this.panel1.Controls.Add(this.cpltlab4);
            this.panel1.Controls.Add(this.CDatabaseName);
            this.panel1.Controls.Add(this.NHost);
            this.panel1.Controls.Add(this.CPassword);
            this.panel1.Controls.Add(this.NPort);
            this.panel1.Controls.Add(this.CUser);
            this.panel1.Controls.Add(this.NUser);
            this.panel1.Controls.Add(this.CPort);
            this.panel1.Controls.Add(this.NPassword);
            this.panel1.Controls.Add(this.CHost);
            this.panel1.Controls.Add(this.NDatabaseName);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.NSchemaName);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.NTableName);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Location = new System.Drawing.Point(4, 29);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(544, 418);
            this.panel1.TabIndex = 40;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.dbtest);
            this.panel2.Controls.Add(this.SveBtn);
            this.panel2.Controls.Add(this.ClsBtn);
            this.panel2.Location = new System.Drawing.Point(4, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(544, 31);
            this.panel2.TabIndex = 45;
            // 
            // dbtest
            // 
            this.dbtest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dbtest.Image = ((System.Drawing.Image)(resources.GetObject("dbtest.Image")));
            this.dbtest.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dbtest.Location = new System.Drawing.Point(4, 4);
            this.dbtest.Name = "dbtest";
            this.dbtest.Size = new System.Drawing.Size(63, 23);
            this.dbtest.TabIndex = 38;
            this.dbtest.Text = "Test";
            this.dbtest.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dbtest.UseVisualStyleBackColor = true;
            this.dbtest.Click += new System.EventHandler(this.dbconnclk);
            // 
            // databasesConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 450);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "databasesConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DataBase Change Host Name Controller";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
