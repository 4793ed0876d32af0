namespace DaldeRex {
    internal static class Program {
        [System.STAThread]
        private static void Main() {
            global::System.Windows.Forms.Application.EnableVisualStyles();
            global::System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            // The form is created hidden so the licence check runs before any window or tray icon
            // is shown.
            global::DaldeRex.MainForm form = new global::DaldeRex.MainForm();
            form.Visible = false;
            bool licensed = form.CheckLicence();
            // When the check fails, Main returns without starting a message loop and the process
            // exits.
            if (licensed) {
                form.Visible = true;
                form.notifyIcon1.Visible = true;
                global::System.Windows.Forms.Application.Run(form);
            }
        }
    }
}
