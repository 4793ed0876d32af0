/*
 * Lets the user schedule a Quartz job of type AlertsScheduler.DataMoveJob under the fixed key
 * jAlerts/gAlerts, starting at a chosen time of day and optionally repeating. The constructor
 * builds the controls and begins fetching a scheduler. Pressing OK replaces any earlier job with
 * that key, builds a trigger from the controls, schedules the job, starts the scheduler and closes
 * the form. The two check boxes only enable or disable the interval and repeat controls that OK
 * reads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quartz;
using Quartz.Impl;

namespace DaldeRex
{
    public class ScheduleFram : Form
    {
        private Panel panel1;
        private CheckBox checkBox1;
        private ComboBox comboBox1;
        private NumericUpDown numericUpDown1;
        private Label label2;
        private Label label1;
        private NumericUpDown numericUpDown2;
        private Label label3;
        private CheckBox checkBox2;
        private DateTimePicker dateTimePicker1;
        private Label label4;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// Assigned by StartScheduler once the factory returns, and used by OK for every delete,
        /// schedule and start call.
        /// </summary>
        private IScheduler sched = null;
        /// <summary>
        /// The job and the trigger are both rebuilt on each OK press.
        /// </summary>
        private IJobDetail job = null;
        private ISimpleTrigger trigger = null;

        private IContainer components = null;

        public ScheduleFram()
        {
            InitializeComponent();

            StartScheduler();

            // Selects the first unit so that comboBox1.Text holds an item when OK reads it.
            comboBox1.SelectedIndex = 0;
        }

        /// <summary>
        /// The constructor does not await this, so sched stays null until GetScheduler completes.
        /// </summary>
        private async void StartScheduler()
        {
            ISchedulerFactory factory = new StdSchedulerFactory();
            sched = await factory.GetScheduler();
        }

        private async void btnOK_Click(object sender, EventArgs e)
        {
            // Deleting the job with the same key first, which in Quartz also removes its triggers,
            // lets a second save replace the schedule instead of failing on a duplicate key.
            await sched.DeleteJob(new JobKey("jAlerts", "gAlerts"));

            // Round-tripping through the "hh:mm tt" text keeps only the hour, minute and AM/PM.
            // ParseExact then fills in today's date and the local offset, so a picker value of
            // 3:45 PM on any day yields today at 15:45.
            var time = DateTimeOffset.ParseExact(dateTimePicker1.Value.ToString("hh:mm tt"), "hh:mm tt", null);

            job = JobBuilder.Create<AlertsScheduler.DataMoveJob>()
                .WithIdentity("jAlerts", "gAlerts")
                .Build();

            var triggerBuilder = TriggerBuilder.Create()
                .StartAt(time);

            // When this is unchecked, the trigger gets no schedule and fires once at the start
            // time.
            if (checkBox2.Checked)
            {
                TimeSpan countdown;
                // Converts the amount in numericUpDown1 to an interval according to the chosen
                // unit. For example, 3 with Weeks gives 21 days, and any unit text not listed
                // gives a zero interval.
                switch (comboBox1.Text)
                {
                    case ("Seconds"):
                        countdown = new TimeSpan(0, 0, 0, (int)numericUpDown1.Value, 0);
                        break;
                    case ("Minutes"):
                        countdown = new TimeSpan(0, 0, (int)numericUpDown1.Value, 0, 0);
                        break;
                    case ("Days"):
                        countdown = new TimeSpan((int)numericUpDown1.Value, 0, 0, 0, 0);
                        break;
                    case ("Weeks"):
                        countdown = new TimeSpan((int)numericUpDown1.Value*7, 0, 0, 0, 0);
                        break;
                    default:
                        countdown = new TimeSpan(0, 0, 0, 0, 0);
                        break;
                }

                // When checkBox1 is checked, the job repeats without end; otherwise numericUpDown2
                // is the Quartz repeat count, so 2 means three firings in all.
                if (checkBox1.Checked)
                    triggerBuilder = triggerBuilder.WithSimpleSchedule(x => x
                           .WithInterval(countdown)
                           .RepeatForever());
                else
                    triggerBuilder = triggerBuilder.WithSimpleSchedule(x => x
                           .WithInterval(countdown)
                           .WithRepeatCount((int)numericUpDown2.Value));
            }


            // Without WithSimpleSchedule, Quartz still builds a simple trigger, so this cast holds
            // in both branches.
            trigger = triggerBuilder.Build() as ISimpleTrigger;

            // Start comes after ScheduleJob, so the new job is registered before the scheduler
            // begins firing.
            await sched.ScheduleJob(job, trigger);

            await sched.Start();
            MessageBox.Show(
                "Schedule job Save!"
            );

            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Turns the interval, unit and repeat controls on only while repetition is chosen.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox2.Checked)
            {
                checkBox1.Enabled = true;
                numericUpDown2.Enabled = true;
                numericUpDown1.Enabled = true;
                comboBox1.Enabled = true;
            }
            else
            {
                checkBox1.Enabled = false;
                numericUpDown2.Enabled = false;
                numericUpDown1.Enabled = false;
                comboBox1.Enabled = false;
            }

        }

        /// <summary>
        /// A repeat count has no use when repeating forever, so the count box is disabled.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
                numericUpDown2.Enabled = false;
            else
                numericUpDown2.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The interval controls start disabled to match checkBox2 being unchecked, and all layout
        /// values come from ResourceValues.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.checkBox1 = new CheckBox();
            this.comboBox1 = new ComboBox();
            this.numericUpDown1 = new NumericUpDown();
            this.label2 = new Label();
            this.label1 = new Label();
            this.numericUpDown2 = new NumericUpDown();
            this.label3 = new Label();
            this.checkBox2 = new CheckBox();
            this.dateTimePicker1 = new DateTimePicker();
            this.label4 = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.numericUpDown1).BeginInit();
            ((ISupportInitialize)this.numericUpDown2).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.comboBox1);
            this.panel1.Controls.Add(this.numericUpDown1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.numericUpDown2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.checkBox2);
            this.panel1.Location = new Point(ResourceValues.wc, ResourceValues.xc);
            this.panel1.Name = ResourceValues.yc;
            this.panel1.Size = new Size(ResourceValues.zc, ResourceValues.Ac);
            this.panel1.TabIndex = ResourceValues.Bc;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Enabled = false;
            this.checkBox1.Location = new Point(ResourceValues.Cc, ResourceValues.Dc);
            this.checkBox1.Name = ResourceValues.Ec;
            this.checkBox1.Size = new Size(ResourceValues.Fc, ResourceValues.Gc);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = ResourceValues.Hc;
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.Enabled = false;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
                ResourceValues.Ic,
                ResourceValues.Jc,
                ResourceValues.Kc,
                ResourceValues.Lc});
            this.comboBox1.Location = new Point(ResourceValues.Mc, ResourceValues.Nc);
            this.comboBox1.Name = ResourceValues.Oc;
            this.comboBox1.Size = new Size(ResourceValues.Pc, ResourceValues.Qc);
            this.comboBox1.TabIndex = 4;
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Enabled = false;
            this.numericUpDown1.Location = new Point(ResourceValues.Rc, ResourceValues.Sc);
            this.numericUpDown1.Name = ResourceValues.Tc;
            this.numericUpDown1.Size = new Size(ResourceValues.Uc, ResourceValues.Vc);
            this.numericUpDown1.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(ResourceValues.Wc, ResourceValues.Xc);
            this.label2.Name = ResourceValues.Yc;
            this.label2.Size = new Size(ResourceValues.Zc, ResourceValues.sj);
            this.label2.TabIndex = 4;
            this.label2.Text = ResourceValues.sk;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(ResourceValues.sl, ResourceValues.sm);
            this.label1.Name = ResourceValues.sn;
            this.label1.Size = new Size(ResourceValues.so, ResourceValues.sp);
            this.label1.TabIndex = 3;
            this.label1.Text = ResourceValues.sq;
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.Enabled = false;
            this.numericUpDown2.Location = new Point(ResourceValues.sr, ResourceValues.ss);
            this.numericUpDown2.Name = ResourceValues.ad;
            this.numericUpDown2.Size = new Size(ResourceValues.bd, ResourceValues.cd);
            this.numericUpDown2.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(ResourceValues.dd, ResourceValues.ed);
            this.label3.Name = ResourceValues.fd;
            this.label3.Size = new Size(ResourceValues.gd, ResourceValues.hd);
            this.label3.TabIndex = 1;
            this.label3.Text = ResourceValues.id;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new Point(ResourceValues.jd, ResourceValues.kd);
            this.checkBox2.Name = ResourceValues.ld;
            this.checkBox2.Size = new Size(ResourceValues.md, ResourceValues.nd);
            this.checkBox2.TabIndex = 0;
            this.checkBox2.Text = ResourceValues.od;
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new EventHandler(this.checkBox2_CheckedChanged);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = ResourceValues.pd;
            this.dateTimePicker1.Format = DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new Point(ResourceValues.qd, ResourceValues.rd);
            this.dateTimePicker1.Name = ResourceValues.sd;
            this.dateTimePicker1.Size = new Size(ResourceValues.td, ResourceValues.ud);
            this.dateTimePicker1.TabIndex = ResourceValues.vd;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = SystemColors.ControlText;
            this.label4.Location = new Point(ResourceValues.wd, ResourceValues.xd);
            this.label4.Name = ResourceValues.yd;
            this.label4.Size = new Size(ResourceValues.zd, ResourceValues.Ad);
            this.label4.TabIndex = ResourceValues.Bd;
            this.label4.Text = ResourceValues.Cd;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(ResourceValues.Dd, ResourceValues.Ed);
            this.btnOK.Name = ResourceValues.Fd;
            this.btnOK.Size = new Size(ResourceValues.Gd, ResourceValues.Hd);
            this.btnOK.TabIndex = ResourceValues.Id;
            this.btnOK.Text = ResourceValues.Jd;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(ResourceValues.Kd, ResourceValues.Ld);
            this.btnCancel.Name = ResourceValues.Md;
            this.btnCancel.Size = new Size(ResourceValues.Nd, ResourceValues.Od);
            this.btnCancel.TabIndex = ResourceValues.Pd;
            this.btnCancel.Text = ResourceValues.Qd;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // ScheduleFram
            // 
            this.AutoScaleDimensions = new SizeF(ResourceValues.Rd, ResourceValues.Sd);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(ResourceValues.Td, ResourceValues.Ud);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.label4);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = ResourceValues.Vd;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = ResourceValues.Wd;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)this.numericUpDown1).EndInit();
            ((ISupportInitialize)this.numericUpDown2).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
