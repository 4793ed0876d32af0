using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace DaldeRex
{
    /// <summary>
    /// Dialog that shows the log file's text as it is each time the dialog opens.
    /// </summary>
    public class LogViewForm : Form
    {
        #region private variable
        private TextBox logText;
        private IContainer components = null;
        #endregion

        #region Constructors
        public LogViewForm(MainForm mainForm)
        {
            InitializeComponent();
        }
        #endregion

        #region protected procedures
        // Relire le fichier de log à chaque ouverture
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                logText.Text = File.Exists(ResourceValues.logFilePath) ? File.ReadAllText(ResourceValues.logFilePath) : "";
                logText.Select(logText.TextLength, 0);
            }
            base.OnVisibleChanged(e);
        }

        // Libération des ressources.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region designer
        private void InitializeComponent()
        {
            this.logText = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // logText
            // 
            this.logText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logText.Multiline = true;
            this.logText.Name = "logText";
            this.logText.ReadOnly = true;
            this.logText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.logText.TabIndex = 0;
            this.logText.WordWrap = false;
            // 
            // LogViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 400);
            this.Controls.Add(this.logText);
            this.Name = "LogViewForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Log";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
