/*
 * Main window of a tray application that runs a tunnel client and copies every row of one
 * PostgreSQL table into another. The constructor builds the database settings, tunnel settings,
 * schedule and log-view forms, then logs its start. databasesConf is static so that the static
 * moveData can read its connection fields. The launch and stop handlers keep the menu-bar and tray
 * items in opposite Enabled states. Closing the window only hides it until quit is chosen.
 * WriteLog appends filtered, timestamped lines to one file under a static lock.
 */
using DaldeRex.Properties;
using Npgsql;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Windows.Forms;
using LicenceManager;
using System.IO;


namespace DaldeRex
{
    public class MainForm : Form
    {
        // Definition des niveaux des messages
        public enum LogLevel
        {
           /// <summary>
           /// levelNumber maps these names, not their underlying values, to 1, 2 and 3 for
           /// filtering.
           /// </summary>
           Information,
           Warning,
           Error
        };

        #region private variable

        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusMessage;

        private MenuStrip menuStrip1;
        private ToolStripMenuItem actionToolBarMenItem;
        private ToolStripMenuItem lauchTunnelMenuItem;
        private ToolStripMenuItem stopTunnelMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem quitTaskBarMenuItem;
        private ToolStripMenuItem settingsMenuItem;
        private ToolStripMenuItem tunnelConfigMenuItem;
        private ToolStripMenuItem databasesConfigMenuItem;
        private ToolStripMenuItem toolsMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem deleteLogMenuItem;

        private IContainer components = null;

        /// <summary>
        /// Read once when the class initializes; WriteLog appends to this path and the delete-log
        /// item removes it.
        /// </summary>
        private static string logFilePath = ResourceValues.logFilePath;
        private static readonly object logLock = new object();
        private ContextMenuStrip taskbarMenu;
        private ToolStripMenuItem showMenuItem;
        private ToolStripMenuItem lauchTunnelTaskBar;
        private ToolStripMenuItem stopTunnelTaskbar;
        private ToolStripSeparator toolStripSeparator1d;
        private ToolStripMenuItem quitTaskBarMenu;
        private ToolStripSeparator toolStripSeparator2s;
        private ToolStripMenuItem downloadMenItem;
        private ToolStripMenuItem scheduleMenuItem;
        private ToolStripMenuItem logMenuItem;
        private ToolStripMenuItem logFilesMenuItem;
        private ToolStripMenuItem aboutMenuItem;
        private PictureBox picbox_landing_page;
        /// <summary>
        /// While false, FormClosing cancels the close and hides the window; only quitTaskBar_Click
        /// sets it true.
        /// </summary>
        private bool isClosing = false;
        #endregion

        #region public variable

        /// <summary>
        /// Compared by name through levelNumber. A value that is not exactly a LogLevel name gives
        /// 0, and then every message passes the filter.
        /// </summary>
        public static string logLevelSetting = ResourceValues.LogLevel;
        public NotifyIcon notifyIcon1;
        public LicenceInfo licenceInfo = null;
        /// <summary>
        /// Assigned by the MainForm constructor; moveData dereferences it, so moveData needs a
        /// MainForm to have been built first.
        /// </summary>
        public static databasesConfig databasesConf = null;
        public tunnelConfig tunnelConfig = null;
        private ScheduleFram scheduleFram = null;
        private LogViewForm logFilesfrm = null;
        #endregion

        #region Constructors
        // Initialisation du formulaire principal
        public MainForm()
        {
            
            InitializeComponent();
            // Initialisation des paramètres de connexions aux bases de données
            databasesConf = new databasesConfig();
            // Initialisation des paramètres de configuration du Tunnel 
            this.tunnelConfig = new tunnelConfig();
            // Initialisation du formulaire de planification
            scheduleFram = new ScheduleFram();
            logFilesfrm = new LogViewForm(this);
            // Append log file 
            WriteLog(ResourceValues.InitOK, LogLevel.Information);
        } 
        #endregion

        #region public procedure

        public bool CheckLicence()
        {
            bool checkLicence = false;
            byte[] lkey = null;
            try
            {
                // The form is needed even when the stored file is good, because CheckLicenceKey is
                // an instance method and hands the licence back through the form's licenceInfo
                // field.
                LicenceForm licenceFrm = new LicenceForm();

                // With a stored file, the dialog opens only when that file fails; without one, the
                // dialog always opens.
                if (File.Exists(ResourceValues.licenceFile))
                {
                    lkey = File.ReadAllBytes(ResourceValues.licenceFile);
                    // CheckLicenceKey throws on an invalid key instead of returning false, so a
                    // throw counts as false and the dialog below opens for a bad stored file.
                    try { checkLicence = licenceFrm.CheckLicenceKey(lkey); } catch { checkLicence = false; }
                    if (!(checkLicence))
                    {
                        licenceFrm.ShowDialog();
                        // The result is whatever the user's imports left in the form; cancelling
                        // without one gives false.
                        checkLicence = licenceFrm.licenceIsValide;
                    }
                    // Taken from the form in both outcomes, so it can be null when the check
                    // failed.
                    licenceInfo = licenceFrm.licenceInfo;
                }
                else
                {
                    licenceFrm.ShowDialog();
                    licenceInfo = licenceFrm.licenceInfo;
                    checkLicence = licenceFrm.licenceIsValide;

                }

            }
            catch (Exception exp)
            {
                // Only errors outside the inner try reach here, such as a failure reading the
                // stored file; they count as no licence.
                MessageBox.Show(exp.Message, ResourceValues.appTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                checkLicence = false;
            }

            return checkLicence;
        } 
        #endregion
        
        #region private procedures

        // Telecharger les données des tables seléctionnées
        public static void moveData(bool isAuto)
        {

            // Stays 0 when the timeout text is not a number, because the empty catch swallows the
            // conversion error. That 0 selects the destination string without a command timeout.
            int CommandTimeOut = 0;
            NpgsqlConnection SourceConn = null, DestConn = null;
            try
            {
                try
                {
                    CommandTimeOut = Convert.ToInt32(databasesConf.CTimeOut.Text);
                }
                catch { }
                // Source local DB credential
                string SourceConnString = ResourceValues.DataSource +
                                          databasesConf.NHost.Text + ResourceValues.UserId
                                          + databasesConf.NUser.Text + ResourceValues.Password
                                          + databasesConf.NPassword.Text + ResourceValues.InitialCatalog
                                          + databasesConf.NDatabaseName.Text + ResourceValues.PoolerMode
                                          + databasesConf.NPort.Text + ResourceValues.Pooling;

                // Distanation remote database credential
                string destConnString = ResourceValues.KeepAlive;
                // With timeout text "30", the first form is built: host, user, password, database
                // and port, then CommandTimeout with "30", ending in KeepAlive. With "" or "abc",
                // CommandTimeOut is 0 and the string ends in Pooling, like the source string.
                if (CommandTimeOut > 0)
                {
                    destConnString = ResourceValues.DataSource
                                                              + databasesConf.CHost.Text + ResourceValues.UserId
                                                              + databasesConf.CUser.Text + ResourceValues.Password
                                                              + databasesConf.CPassword.Text + ResourceValues.InitialCatalog
                                                              + databasesConf.CDatabaseName.Text + ResourceValues.PoolerMode
                                                              + databasesConf.CPort.Text
                                                              + ResourceValues.CommandTimeout + databasesConf.CTimeOut.Text + ResourceValues.KeepAlive;
                }
                else
                {
                    destConnString = ResourceValues.DataSource
                                                              + databasesConf.CHost.Text + ResourceValues.UserId
                                                              + databasesConf.CUser.Text + ResourceValues.Password
                                                              + databasesConf.CPassword.Text + ResourceValues.InitialCatalog
                                                              + databasesConf.CDatabaseName.Text + ResourceValues.PoolerMode
                                                              + databasesConf.CPort.Text + ResourceValues.Pooling;


                }

                // Both connections are closed in the finally block below, including on error.
                SourceConn = new NpgsqlConnection(SourceConnString);
                // The source is opened and fully read into memory by Fill before the destination
                // is opened, so all source rows are loaded even if the destination connection then
                // fails.
                SourceConn.Open();
                WriteLog(ResourceValues.msgSourceDBConnect, LogLevel.Information);
                NpgsqlCommand SourceCommand = SourceConn.CreateCommand();
                // The query text is built from the configured source schema and table names joined
                // by POINT.
                SourceCommand.CommandText = ResourceValues.SELECT + databasesConf.NSchemaName.Text + ResourceValues.POINT + databasesConf.NTableName.Text;
                NpgsqlDataAdapter da = new NpgsqlDataAdapter(SourceCommand);

                DataTable sourceTable = new DataTable();
                da.Fill(sourceTable);

                DestConn = new NpgsqlConnection(destConnString);
                DestConn.Open();
                WriteLog(ResourceValues.msgDistiDBConnect, LogLevel.Information);
                NpgsqlCommand DestCommand = DestConn.CreateCommand();

                // This first value is replaced on every row; with zero source rows no insert runs,
                // and the count stays 0.
                String sqlInsertCommand = ResourceValues.defineSQL;

                // Sums the affected-row counts that ExecuteNonQuery returns, one call per source
                // row.
                int NumberLine = 0;
                // Parcourir toutes les lignes des tables à envoyer
                for (int i = 0; i < sourceTable.Rows.Count; i++)
                {
                    // Construire la requéte SQL de l'INSERT pour chaque ligne
                    sqlInsertCommand = ResourceValues.insertInto + databasesConf.CSchemaName.Text + ResourceValues.POINT + databasesConf.CTableName.Text + ResourceValues.leftBracket;

                    // Constituer la liste de colonnes à insérer
                    for (int j = 0; j < sourceTable.Columns.Count; j++)
                        sqlInsertCommand = sqlInsertCommand + sourceTable.Columns[j].ColumnName + ResourceValues.comma;

                    // Strips the trailing separator.
                    sqlInsertCommand = sqlInsertCommand.Remove(sqlInsertCommand.Length - ResourceValues.comma.Length) + ResourceValues.values;

                    // Constituer la list des valeurs à insérer dans la table distance
                    for (int j = 0; j < sourceTable.Columns.Count; j++)
                        sqlInsertCommand = sqlInsertCommand + ResourceValues.dpp + sourceTable.Columns[j].ColumnName + ResourceValues.comma;

                    // For columns a and b, the text becomes insertInto, target schema.table,
                    // leftBracket, a, comma, b, values, dpp a, comma, dpp b, rightBracket. Each
                    // Remove drops one comma's length of trailing text, which relies on the table
                    // having at least one column.
                    sqlInsertCommand = sqlInsertCommand.Remove(sqlInsertCommand.Length - ResourceValues.comma.Length) + ResourceValues.rightBracket;

                    // Préparer la requête INSERT INTO
                    DestCommand.CommandText = sqlInsertCommand;
                    // The same command is reused for every row, so the previous row's parameters
                    // must be removed before this row's are added.
                    DestCommand.Parameters.Clear();
                    for (int j = 0; j < sourceTable.Columns.Count; j++)
                    {
                        // The name is dpp plus the column name, matching the placeholder built
                        // above, and the value comes from row i, column j.
                        NpgsqlParameter param1 = new NpgsqlParameter(ResourceValues.dpp + sourceTable.Columns[j].ColumnName,
                                                                        sourceTable.Rows[i][j]);
                        DestCommand.Parameters.Add(param1);
                    }

                    // Exécuter la requête INSERT INTO
                    NumberLine = NumberLine + DestCommand.ExecuteNonQuery();
                }

                // Only callers that pass false, like the Test menu item, get the message box; the
                // count is logged either way.
                if (!isAuto) MessageBox.Show(NumberLine.ToString() + ResourceValues.lignesInserees, ResourceValues.msgEchanges,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                WriteLog(NumberLine.ToString() + ResourceValues.lignesTransferees, LogLevel.Information);

            }
            catch (Exception exp)
            {
                // Any error, including one from a single insert, is logged and ends the loop. Rows
                // inserted before it are not undone by this code.
                WriteLog(exp.Message, LogLevel.Error);

            }
            finally
            {
                // Either connection may still be null if an exception came before it was created.
                SourceConn?.Close();
                DestConn?.Close();
            }



        }
        // Archiver les logs dans un fichier
        public static void WriteLog(string strLog, LogLevel logLev)
        {
            // The empty catch means logging never throws to the caller, so moveData's own catch
            // can safely log.
            try
            {
               
                    // A message is written when the configured level's number is not above the
                    // message level's number, so a chosen level writes its messages and those above.
                    if (levelNumber(logLevelSetting) <= levelNumber(logLev.ToString()))
                    {
                        // One write at a time: the tunnel, the Quartz job and the window all log.
                        lock (logLock)
                        using (StreamWriter log = new StreamWriter(logFilePath, true))
                        {
                            // An empty message writes a blank line with no timestamp or level.
                            if (strLog == "")
                                log.WriteLine("");
                            else
                                log.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " : " + logLev.ToString() + " : " + strLog);
                            log.Close();
                        }
                    }
                
            }
            catch
            {
            }
        }

       /// <summary>
       /// Maps the LogLevel names "Information", "Warning" and "Error" to 1, 2 and 3; any other
       /// string, including case variants, maps to 0.
       /// </summary>
       private static int levelNumber(string lev)
        {
            // With setting "Warning" (2), an Information message (1) is dropped while Warning (2)
            // and Error (3) are written. A setting of "warning" gives 0 and lets all messages
            // through.
            switch(lev)
            {
                case "Information":
                    return 1;
                case "Warning":
                    return 2;
                case "Error":
                    return 3;
                default:
                    return 0;
            }

        }

        // Gestion de l'evenement OnClick sur le menu Lancer le Tunnel
        // Lancement du Tunnel
        private void lauchTunnel_Click(object sender, EventArgs e)
        {
            try
            {
                // A new client is built from the tunnel settings on each launch. A non-numeric
                // local port makes Convert.ToInt32 throw, which the catch below handles.
                tunnelClient = new TunnelClient(this.tunnelConfig.proxyUrl.Text,
                     this.tunnelConfig.userName.Text,
                     this.tunnelConfig.password.Text,
                     this.tunnelConfig.tokenUrl.Text, this.tunnelConfig.webSocketUrl.Text,
                     Convert.ToInt32(this.tunnelConfig.localPort.Text));

                tunnelClient.LaunchTunnel();
                // The menus switch only when the client reports Launched; a launch that neither
                // throws nor starts leaves them as they were.
                if (tunnelClient.Launched)
                {
                    lauchTunnelMenuItem.Enabled = false;
                    lauchTunnelTaskBar.Enabled = false;

                    stopTunnelMenuItem.Enabled = true;
                    stopTunnelTaskbar.Enabled = true;

                    notifyIcon1.Text = ResourceValues.Started;
                }
            }
            catch (Exception exp)
            {

                System.Windows.Forms.MessageBox.Show(exp.Message, ResourceValues.erreur,
                    System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Any failure puts every item back in the stopped state, so launch stays
                // available.
                lauchTunnelMenuItem.Enabled = true;
                lauchTunnelTaskBar.Enabled = true;

                stopTunnelMenuItem.Enabled = false;
                stopTunnelTaskbar.Enabled = false;

                notifyIcon1.Text = ResourceValues.NoStarted;

            }
        }
        // Gestion de l'evenement OnClick sur le menu Arreter le Tunnel
        // Arreter le Tunnel
        private void stopTunnel_Click(object sender, EventArgs e)
        {
            // tunnelClient is null until a launch attempt runs; the stop items start disabled, so
            // this handler is normally reached only after one.
            if (tunnelClient.Launched) tunnelClient.Stop();

            // The menus return to the stopped state whether or not the client reported being
            // launched.
            lauchTunnelMenuItem.Enabled = true;
            lauchTunnelTaskBar.Enabled = true;

            stopTunnelMenuItem.Enabled = false;
            stopTunnelTaskbar.Enabled = false;

            notifyIcon1.Text = ResourceValues.NoStarted;
       }

        // Gestion de l'evenement Formclosing du programme
        // Empecher la fermeture du formulaire et le Hide
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!isClosing)
            {
                // Cancelling keeps the form and its tunnel client alive, so the tunnel keeps
                // running while the window is hidden.
                e.Cancel = true;
                // ShowInTaskbar first: under Mono, changing it recreates the window, which a
                // hidden form would get back mapped and blank.
                ShowInTaskbar = false;
                this.Hide();
            }
        }

        // Gestion de l'evenement OnClick sur le menu Quitter
        // Fermeture du programme
        private void quitTaskBar_Click(object sender, EventArgs e)
        {
            // Must be set before Application.Exit, or FormClosing would cancel the close and only
            // hide the window.
            isClosing = true;
            // The tray icon is removed now: under Mono its finalizer would run after the X
            // connection is gone and end the program with an error.
            notifyIcon1.Dispose();
            Application.Exit();
        }

        /// <summary>
        /// The tray items call the same handlers as the menu-bar items, so both menus keep the same
        /// Enabled states.
        /// </summary>
        private void lauchTunnelTaskBar_Click(object sender, EventArgs e)
        {
            lauchTunnel_Click(sender, e);
        }

        private void stopTunnelTaskbar_Click(object sender, EventArgs e)
        {
            stopTunnel_Click(sender, e);
        }

        private void quitTaskBarMenuItem_Click(object sender, EventArgs e)
        {
            quitTaskBar_Click(sender, e);
        }

        private void downloadMenItem_Click(object sender, EventArgs e)
        {
            // False asks moveData to report the inserted row count in a message box.
            moveData(false);
        }

        private void scheduleMenuItem_Click(object sender, EventArgs e)
        {
            scheduleFram.ShowDialog();
        }

        private void databasesConfig_Click(object sender, EventArgs e)
        {
            // The same form instance is reused on every opening, so its text boxes keep their
            // values, and these are the fields moveData reads.
            databasesConf.ShowDialog();
        }

        private void tunnelConfig_Click(object sender, EventArgs e)
        {
            this.tunnelConfig.ShowDialog();
        }

        // Gestion de l'evenement OnClick sur le notifyIcon
        // Pour afficher le form principal dans la barre des taches windows
        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            showMenuItem_Click(sender, e);
        }
        // Gestion de l'evenement OnClick sur le menu Afficher
        // Pour afficher le form principal dans la barre des taches windows
        private void showMenuItem_Click(object sender, EventArgs e)
        {
            // The window is shown before ShowInTaskbar is set, the reverse of the hide order in
            // MainForm_FormClosing.
            this.Show();
            ShowInTaskbar = true;
        }

        private void deleteLogMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(ResourceValues.msgConfirmDelLogs, ResourceValues.msgConfirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {

                // After deletion, the next WriteLog call creates the file again, because the
                // StreamWriter opens it in append mode.
                if (File.Exists(logFilePath)) File.Delete(logFilePath);
            }
        }

        private void logFilesMenuItem_Click(object sender, EventArgs e)
        {
            logFilesfrm.ShowDialog();
        }

        private void aboutMenuItem_Click(object sender, EventArgs e)
        {
            // A new about form is built on each click and given this form.
            new AboutForm(this).ShowDialog();
        }

        #endregion

        #region protected procedures

        // Libération des ressources.
        protected override void Dispose(bool disposing)
        {
            // components is the container that notifyIcon1 and taskbarMenu were created in, so
            // disposing it disposes them too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion

        
        #region local variable
        /// <summary>
        /// Null until the first launch attempt assigns it; each later launch replaces it.
        /// </summary>
        TunnelClient tunnelClient = null;
        #endregion

        #region designer

        // Créationn des composants graphiques et affactation des evenements
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.taskbarMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.lauchTunnelTaskBar = new System.Windows.Forms.ToolStripMenuItem();
            this.stopTunnelTaskbar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.quitTaskBarMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.actionToolBarMenItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lauchTunnelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopTunnelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1d = new System.Windows.Forms.ToolStripSeparator();
            this.quitTaskBarMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadMenItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scheduleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tunnelConfigMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.databasesConfigMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2s = new System.Windows.Forms.ToolStripSeparator();
            this.deleteLogMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logFilesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.picbox_landing_page = new System.Windows.Forms.PictureBox();
            this.statusStrip1.SuspendLayout();
            this.taskbarMenu.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_landing_page)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.AllowItemReorder = true;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusMessage});
            this.statusStrip1.Location = new System.Drawing.Point(0, 501);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.statusStrip1.Size = new System.Drawing.Size(700, 39);
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusMessage
            // 
            this.statusMessage.Name = "statusMessage";
            this.statusMessage.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.statusMessage.Size = new System.Drawing.Size(0, 32);
            this.statusMessage.Text = "";
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.taskbarMenu;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "Arrêté";
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
            // 
            // taskbarMenu
            // 
            this.taskbarMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showMenuItem,
            this.toolStripSeparator1,
            this.lauchTunnelTaskBar,
            this.stopTunnelTaskbar,
            this.toolStripSeparator2,
            this.quitTaskBarMenuItem});
            this.taskbarMenu.Name = "contextMenuStrip1";
            this.taskbarMenu.Size = new System.Drawing.Size(203, 146);
            // 
            // showMenuItem
            // 
            this.showMenuItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.showMenuItem.Name = "showMenuItem";
            this.showMenuItem.Size = new System.Drawing.Size(202, 40);
            this.showMenuItem.Text = "Consolé";
            this.showMenuItem.Click += new System.EventHandler(this.showMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(199, 6);
            // 
            // lauchTunnelTaskBar
            // 
            this.lauchTunnelTaskBar.Name = "lauchTunnelTaskBar";
            this.lauchTunnelTaskBar.Size = new System.Drawing.Size(202, 40);
            this.lauchTunnelTaskBar.Text = "Lancer";
            this.lauchTunnelTaskBar.Click += new System.EventHandler(this.lauchTunnelTaskBar_Click);
            // 
            // stopTunnelTaskbar
            // 
            this.stopTunnelTaskbar.Enabled = false;
            this.stopTunnelTaskbar.Name = "stopTunnelTaskbar";
            this.stopTunnelTaskbar.Size = new System.Drawing.Size(202, 40);
            this.stopTunnelTaskbar.Text = "Arréter";
            this.stopTunnelTaskbar.Click += new System.EventHandler(this.stopTunnelTaskbar_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(199, 6);
            // 
            // quitTaskBarMenuItem
            // 
            this.quitTaskBarMenuItem.Name = "quitTaskBarMenuItem";
            this.quitTaskBarMenuItem.Size = new System.Drawing.Size(202, 40);
            this.quitTaskBarMenuItem.Text = "Quitter";
            this.quitTaskBarMenuItem.Click += new System.EventHandler(this.quitTaskBarMenuItem_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.actionToolBarMenItem,
            this.toolsMenuItem,
            this.settingsMenuItem,
            this.logMenuItem,
            this.aboutMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(700, 38);
            this.menuStrip1.TabIndex = 7;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // actionToolBarMenItem
            // 
            this.actionToolBarMenItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lauchTunnelMenuItem,
            this.stopTunnelMenuItem,
            this.toolStripSeparator1d,
            this.quitTaskBarMenu});
            this.actionToolBarMenItem.Name = "actionToolBarMenItem";
            this.actionToolBarMenItem.Size = new System.Drawing.Size(187, 32);
            this.actionToolBarMenItem.Text = "Tunnel";
            // 
            // lauchTunnelMenuItem
            // 
            this.lauchTunnelMenuItem.Name = "lauchTunnelMenuItem";
            this.lauchTunnelMenuItem.Size = new System.Drawing.Size(219, 40);
            this.lauchTunnelMenuItem.Text = "Lancer";
            this.lauchTunnelMenuItem.Click += new System.EventHandler(this.lauchTunnel_Click);
            // 
            // stopTunnelMenuItem
            // 
            this.stopTunnelMenuItem.Enabled = false;
            this.stopTunnelMenuItem.Name = "stopTunnelMenuItem";
            this.stopTunnelMenuItem.Size = new System.Drawing.Size(219, 40);
            this.stopTunnelMenuItem.Text = "Arréter";
            this.stopTunnelMenuItem.Click += new System.EventHandler(this.stopTunnel_Click);
            // 
            // toolStripSeparator1d
            // 
            this.toolStripSeparator1d.Name = "toolStripSeparator1d";
            this.toolStripSeparator1d.Size = new System.Drawing.Size(216, 6);
            // 
            // quitTaskBarMenu
            // 
            this.quitTaskBarMenu.Name = "quitTaskBarMenu";
            this.quitTaskBarMenu.Size = new System.Drawing.Size(219, 40);
            this.quitTaskBarMenu.Text = "Salir";
            this.quitTaskBarMenu.Click += new System.EventHandler(this.quitTaskBar_Click);
            // 
            // toolsMenuItem
            // 
            this.toolsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.downloadMenItem,
            this.scheduleMenuItem});
            this.toolsMenuItem.Name = "toolsMenuItem";
            this.toolsMenuItem.Size = new System.Drawing.Size(130, 32);
            this.toolsMenuItem.Text = "Outillage";
            // 
            // downloadMenItem
            // 
            this.downloadMenItem.Name = "downloadMenItem";
            this.downloadMenItem.Size = new System.Drawing.Size(234, 40);
            this.downloadMenItem.Text = "Test";
            this.downloadMenItem.Click += new System.EventHandler(this.downloadMenItem_Click);
            // 
            // scheduleMenuItem
            // 
            this.scheduleMenuItem.Name = "scheduleMenuItem";
            this.scheduleMenuItem.Size = new System.Drawing.Size(234, 40);
            this.scheduleMenuItem.Text = "Planificación";
            this.scheduleMenuItem.Click += new System.EventHandler(this.scheduleMenuItem_Click);
            // 
            // settingsMenuItem
            // 
            this.settingsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tunnelConfigMenuItem,
            this.databasesConfigMenuItem,
            this.toolStripSeparator2s,
            this.deleteLogMenuItem});
            this.settingsMenuItem.Name = "settingsMenuItem";
            this.settingsMenuItem.Size = new System.Drawing.Size(154, 32);
            this.settingsMenuItem.Text = "Configuration";
            // 
            // tunnelConfigMenuItem
            // 
            this.tunnelConfigMenuItem.Name = "tunnelConfigMenuItem";
            this.tunnelConfigMenuItem.Size = new System.Drawing.Size(280, 40);
            this.tunnelConfigMenuItem.Text = "Tunnel";
            this.tunnelConfigMenuItem.Click += new System.EventHandler(this.tunnelConfig_Click);
            // 
            // databasesConfigMenuItem
            // 
            this.databasesConfigMenuItem.Name = "databasesConfigMenuItem";
            this.databasesConfigMenuItem.Size = new System.Drawing.Size(280, 40);
            this.databasesConfigMenuItem.Text = "DB";
            this.databasesConfigMenuItem.Click += new System.EventHandler(this.databasesConfig_Click);
            // 
            // toolStripSeparator2s
            // 
            this.toolStripSeparator2s.Name = "toolStripSeparator2s";
            this.toolStripSeparator2s.Size = new System.Drawing.Size(277, 6);
            // 
            // deleteLogMenuItem
            // 
            this.deleteLogMenuItem.Name = "deleteLogMenuItem";
            this.deleteLogMenuItem.Size = new System.Drawing.Size(280, 40);
            this.deleteLogMenuItem.Text = "Eliminar Log";
            this.deleteLogMenuItem.Click += new System.EventHandler(this.deleteLogMenuItem_Click);
            // 
            // logMenuItem
            // 
            this.logMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.logFilesMenuItem});
            this.logMenuItem.Name = "logMenuItem";
            this.logMenuItem.Size = new System.Drawing.Size(62, 32);
            this.logMenuItem.Text = "Log";
            // 
            // logFilesMenuItem
            // 
            this.logFilesMenuItem.Name = "logFilesMenuItem";
            this.logFilesMenuItem.Size = new System.Drawing.Size(234, 40);
            this.logFilesMenuItem.Text = "Log";
            this.logFilesMenuItem.Click += new System.EventHandler(this.logFilesMenuItem_Click);
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Size = new System.Drawing.Size(30, 32);
            this.aboutMenuItem.Text = "?";
            this.aboutMenuItem.Click += new System.EventHandler(this.aboutMenuItem_Click);
            // 
            // picbox_landing_page
            // 
            this.picbox_landing_page.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picbox_landing_page.Image = global::DaldeRex.Properties.Resources.GetLandingPageBitmap();
            this.picbox_landing_page.Location = new System.Drawing.Point(0, 38);
            this.picbox_landing_page.Name = "picbox_landing_page";
            this.picbox_landing_page.Size = new System.Drawing.Size(700, 463);
            this.picbox_landing_page.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picbox_landing_page.TabIndex = 0;
            this.picbox_landing_page.TabStop = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 540);
            this.Controls.Add(this.picbox_landing_page);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Contoso - DaldeRex";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.taskbarMenu.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picbox_landing_page)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        } 
        #endregion


       
    }
}
