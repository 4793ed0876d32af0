namespace DaldeRex
{
    /// <summary>
    /// Strings and numbers read by MainForm (files, log, connection strings, SQL, messages) and
    /// by ScheduleFram (texts and layout).
    /// </summary>
    internal static class ResourceValues
    {
        #region MainForm
        public const string appTitle = "DaldeRex";
        public const string licenceFile = "DaldeRex.lic";
        public const string logFilePath = "DaldeRex.log";
        // Niveau en vigueur avant tout choix : tous les messages sont écrits
        public const string LogLevel = "Information";
        public const string InitOK = "DaldeRex démarré";
        public const string msgConfirmDelLogs = "Supprimer le fichier de log ?";
        public const string msgConfirmation = "Confirmation";
        public const string Started = "Démarré";
        public const string NoStarted = "Arrêté";
        public const string erreur = "Erreur";

        // Chaînes de connexion Npgsql
        public const string DataSource = "Host=";
        public const string UserId = ";Username=";
        public const string Password = ";Password=";
        public const string InitialCatalog = ";Database=";
        public const string PoolerMode = ";Port=";
        public const string Pooling = ";Pooling=true";
        public const string CommandTimeout = ";Command Timeout=";
        public const string KeepAlive = ";Keepalive=30";

        // Requêtes SQL
        public const string SELECT = "SELECT * FROM ";
        public const string POINT = ".";
        public const string defineSQL = "";
        public const string insertInto = "INSERT INTO ";
        public const string leftBracket = " (";
        public const string comma = ", ";
        public const string values = ") VALUES (";
        public const string rightBracket = ")";
        public const string dpp = "@";

        // Messages
        public const string msgSourceDBConnect = "Connexion à la base source établie";
        public const string msgDistiDBConnect = "Connexion à la base destination établie";
        public const string lignesInserees = " lignes insérées";
        public const string msgEchanges = "Échanges";
        public const string lignesTransferees = " lignes transférées";
        #endregion

        #region ScheduleFram
        // panel1
        public const int wc = 12, xc = 45, zc = 310, Ac = 100, Bc = 2;
        public const string yc = "panel1";
        // checkBox1
        public const int Cc = 216, Dc = 67, Fc = 62, Gc = 17;
        public const string Ec = "checkBox1", Hc = "Forever";
        // comboBox1
        public const string Ic = "Seconds", Jc = "Minutes", Kc = "Days", Lc = "Weeks", Oc = "comboBox1";
        public const int Mc = 170, Nc = 35, Pc = 121, Qc = 21;
        // numericUpDown1
        public const int Rc = 100, Sc = 36, Uc = 60, Vc = 20;
        public const string Tc = "numericUpDown1";
        // label2
        public const int Wc = 8, Xc = 38, Zc = 34, sj = 13;
        public const string Yc = "label2", sk = "Every";
        // label1
        public const int sl = 8, sm = 68, so = 70, sp = 13;
        public const string sn = "label1", sq = "Repeat count";
        // numericUpDown2
        public const int sr = 100, ss = 66, bd = 60, cd = 20;
        public const string ad = "numericUpDown2";
        // label3
        public const int dd = 166, ed = 68, gd = 31, hd = 13;
        public const string fd = "label3", id = "times";
        // checkBox2
        public const int jd = 8, kd = 8, md = 61, nd = 17;
        public const string ld = "checkBox2", od = "Repeat";
        // dateTimePicker1
        public const string pd = "HH:mm", sd = "dateTimePicker1";
        public const int qd = 100, rd = 12, td = 100, ud = 20, vd = 0;
        // label4
        public const int wd = 12, xd = 15, zd = 57, Ad = 13, Bd = 1;
        public const string yd = "label4", Cd = "Start time";
        // btnOK
        public const int Dd = 166, Ed = 160, Gd = 75, Hd = 23, Id = 3;
        public const string Fd = "btnOK", Jd = "OK";
        // btnCancel
        public const int Kd = 247, Ld = 160, Nd = 75, Od = 23, Pd = 4;
        public const string Md = "btnCancel", Qd = "Cancel";
        // ScheduleFram
        public const int Rd = 6, Sd = 13, Td = 334, Ud = 195;
        public const string Vd = "ScheduleFram", Wd = "Planificación";
        #endregion
    }
}
