namespace DaldeRex
{
    /// <summary>
    /// Strings and numbers read by LicenceForm, TunnelClient, tunnelConfig and databasesConfig.
    /// </summary>
    internal static class AppText
    {
        #region LicenceForm
        // Secret of the product: its ASCII bytes are the AES key and IV (16 characters)
        public const string securityKey = "q7Vd2KxR9mWz4LtB";
        public const string licenceFile = ResourceValues.licenceFile;
        public const string DefaultExt = ".lic";
        public const string FileName = "";
        public const string Filter = "Licencia (*.lic)|*.lic|Todos los archivos (*.*)|*.*";
        public const string Title = "Importar la licencia";
        public const string Licensee = "Cliente : ";
        public const string licenceType = "Tipo de licencia : ";
        public const string LimitedTo = "Válida hasta : ";
        public const string dateTimeFormat = "dd-MM-yyyy";
        public const string IlimitedUse = "Uso ilimitado";
        public const string Error = "Error";
        public const string errorMessage = "La licencia no es válida para esta máquina.";
        public const string link = "https://contoso.example/";
        #endregion

        #region TunnelClient
        public const int Fb = 9090, Gb = 65536, Hb = 65536, Ob = 100, ec = 1000;
        // MessageBoxIcon.Error
        public const int Nb = 16, si = 16;
        // Frame size: end of the first frame, length of each frame and step between frames
        public const int mc = 4096, nc = mc, qc = mc;
        public const string Ib = "Le WebSocket n'a pas pu être créé.";
        public const string Jb = "Tunnel lancé.";
        public const string Kb = "Tunnel lancé";
        public const string Lb = "Le WebSocket n'est pas ouvert : ";
        public const string Mb = "Tunnel";
        public const string Pb = "Tunnel arrêté";
        public const string Qb = "/oauth/token";
        // Proxy text that means no proxy
        public const string Rb = "", rw = "";
        public const string Sb = "Content-Type", Tb = "application/x-www-form-urlencoded";
        public const string Ub = "Accept", Vb = "application/json";
        public const string Wb = "application/x-www-form-urlencoded";
        public const string Xb = "grant_type=client_credentials&client_id=", Yb = "&client_secret=";
        public const string Zb = "Client local connecté : ";
        public const string cc = "Octets reçus du client local : ";
        public const string dc = "Octets reçus du serveur : ";
        public const string fc = "WebSocket fermé par le serveur : ";
        public const string gc = " - ";
        public const string jc = "WebSocket fermé, reconnexion";
        public const string kc = "WebSocket reconnecté";
        public const string lc = "Reconnexion impossible : ";
        public const string oc = "Trame envoyée à la position ";
        public const string pc = " (trame intermédiaire)";
        public const string rc = "Dernière trame envoyée à la position ";
        public const string sc = ", octets : ";
        public const string tc = "Envoi impossible après 3 essais";
        public const string rs = "Aucun jeton reçu.";
        public const string rt = "Jeton reçu : ";
        public const string ru = "Jeton reçu";
        public const string rv = "Bearer", rz = "Authorization";
        // Before and after the configured WebSocket URL
        public const string rx = "", ry = "";
        public const string sh = "Erreur";
        #endregion

        #region tunnelConfig
        public const string ce = "TunnelSettings.xml", de = ce, ee = ce;
        // Element names: created, read, updated
        public const string fe = "ProxyUrl", te = fe, Ce = fe;
        public const string he = "TokenUrl", ue = he, De = he;
        public const string je = "UserName", ve = je, Ee = je;
        public const string le = "Password", we = le, Fe = le;
        public const string ne = "WebSocketUrl", xe = ne, Ge = ne;
        public const string pe = "LocalPort", ye = pe, He = pe;
        public const string re = "LogLevel", ze = re, Ie = re;
        // Log levels, as MainForm.WriteLog names them
        public const string Je = "Information", Ke = "Warning", Le = "Error";
        public const string Ae = "Tunnel Configuration";
        // comboBox1
        public const int Me = 130, Ne = 166, Pe = 121, Qe = 21, Re = 6;
        public const string Oe = "comboBox1";
        // lblTokenUrl
        public const int Se = 10, Te = 39, Ve = 60, We = 13, Xe = 8;
        public const string Ue = "lblTokenUrl", Ye = "Token URL";
        // localPort
        public const int Ze = 130, tk = 140, tn = 65, to = 20, tp = 5;
        public const string tl = "99999", tm = "localPort", tq = "";
        // webSocketUrl
        public const int tr = 130, tt = 114, af = 300, bf = 20, cf = 4;
        public const string tu = "webSocketUrl", df = "";
        // password
        public const int ef = 130, ff = 88, hf = 300, @if = 20, jf = 3;
        public const string gf = "password", kf = "";
        // userName
        public const int lf = 130, mf = 62, of = 300, pf = 20, qf = 2;
        public const string nf = "userName", rf = "";
        // tokenUrl
        public const int sf = 130, tf = 36, vf = 300, wf = 20, xf = 1;
        public const string uf = "tokenUrl", yf = "";
        // proxyUrl
        public const int zf = 130, Af = 10, Cf = 300, Df = 20, Ef = 0;
        public const string Bf = "proxyUrl", Ff = "";
        // lblPort
        public const int Gf = 10, Hf = 143, Jf = 55, Kf = 13, Lf = 12;
        public const string If = "lblPort", Mf = "Local port";
        // lblUniqueName
        public const int Nf = 10, Of = 65, Qf = 60, Rf = 13, Sf = 9;
        public const string Pf = "lblUniqueName", Tf = "User name";
        // Password
        public const int Uf = 10, Vf = 91, Xf = 53, Yf = 13, Zf = 10;
        public const string Wf = "Password", tv = "Password";
        // lblPath
        public const int tw = 10, tx = 117, tz = 85, uh = 13, ui = 11;
        public const string ty = "lblPath", uj = "WebSocket URL";
        // label1
        public const int uk = 10, ul = 13, bg = 58, cg = 13, dg = 7;
        public const string ag = "label1", eg = "Proxy URL";
        // label2
        public const int fg = 10, gg = 169, ig = 50, jg = 13, kg = 13;
        public const string hg = "label2", lg = "Log level";
        // pnlConfig
        public const int mg = 4, ng = 35, pg = 440, qg = 198, rg = 1;
        public const string og = "pnlConfig";
        // panel1
        public const int sg = 4, tg = 0, vg = 440, wg = 31, xg = 0;
        public const string ug = "panel1";
        // btnCancel
        public const string yg = "btnCancel.Image", Bg = "btnCancel", Fg = "Cancel";
        public const int zg = 16, Ag = 364, Cg = 70, Dg = 23, Eg = 1, Gg = 64;
        // btnSave
        public const string Hg = "btnSave.Image", Kg = "btnSave", Og = "Save";
        public const int Ig = 16, Jg = 290, Lg = 70, Mg = 23, Ng = 0, Pg = 64;
        // tunnelConfig
        public const int Qg = 6, Rg = 13, Sg = 448, Tg = 240;
        public const string Ug = "tunnelConfig", Vg = "Tunnel Configuration";
        #endregion

        #region databasesConfig
        public const string sConfigFile = "DatabaseSettings.xml";
        // Element names
        public const string NHost1 = "NHost", NPort1 = "NPort", NUser1 = "NUser", NPassword1 = "NPassword";
        public const string NDatabaseName1 = "NDatabaseName", NSchemaName1 = "NSchemaName", NTableName1 = "NTableName";
        public const string CHost1 = "CHost", CPort1 = "CPort", CUser1 = "CUser", CPassword1 = "CPassword";
        public const string CDatabaseName1 = "CDatabaseName", CSchemaName1 = "CSchemaName", CTableName1 = "CTableName";
        public const string CTimeOut1 = "CTimeOut";
        // First-run values
        public const string df6 = "localhost", df7 = "5432", df8 = "postgres", df9 = "", df10 = "postgres", df11 = "public", df12 = "insights";
        public const string df13 = "localhost", df14 = "5432", df15 = "postgres", df16 = "", df17 = "postgres", df18 = "public", df19 = "customer";
        public const string df20 = "30";
        // Messages
        public const string msg1 = "Database settings";
        public const string msg2 = "The two tables do not have the same number of columns.";
        public const string msg3 = "A column of the Customer table has another type in the Insights table.";
        public const string msg4 = "A column of the Customer table is missing from the Insights table.";
        public const string msg5 = "Both databases answer and the two tables have the same columns.";
        public const string titl2 = "Test";
        public const string msg6 = "Test failed";
        #endregion
    }
}
