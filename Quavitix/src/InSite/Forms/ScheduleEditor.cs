namespace Quavitix.Forms
{
    using System;
    using System.Windows.Forms;
    using JalriVia;

    /// <summary>
    /// Schedules an unattended run of a project: the project list, the run time and how often; a
    /// derived editor adds the report options and builds the command line (GetParameters).
    /// </summary>
    public class ScheduleEditor : Form
    {
        protected Panel pMain;
        protected ListBox lbProj;
        protected GroupBox groupBox1;
        protected Button bViewSchedule;
        protected Button bAdd;
        protected Button bClose;
        protected Label label4;
        protected DateTimePicker dtpTime;
        protected ComboBox cbFrequency;
        protected QuavitixVersion version;

        public ScheduleEditor(string[] projects, string currentProject, QuavitixVersion version)
        {
            this.version = version;
            this.InitializeComponent();
            this.Text = version.ProductName() + " - Scheduler";
            this.lbProj.Items.AddRange(projects);
            this.lbProj.SelectedItem = currentProject;
            this.cbFrequency.SelectedIndex = 0;
        }

        private void InitializeComponent()
        {
            this.pMain = new Panel();
            this.lbProj = new ListBox();
            this.groupBox1 = new GroupBox();
            this.bViewSchedule = new DALMEMEX.Controls.XPButton();
            this.bAdd = new DALMEMEX.Controls.XPButton();
            this.bClose = new DALMEMEX.Controls.XPButton();
            this.label4 = new Label();
            this.dtpTime = new DateTimePicker();
            this.cbFrequency = new ComboBox();
            this.pMain.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            this.pMain.Dock = DockStyle.Fill;
            this.pMain.Controls.AddRange(new Control[] { this.label4, this.lbProj, this.groupBox1, this.bViewSchedule, this.bAdd, this.bClose });
            this.label4.Text = "Project:";
            this.label4.SetBounds(16, 8, 100, 16);
            this.lbProj.SetBounds(16, 24, 120, 250);
            this.groupBox1.Text = "Schedule";
            this.groupBox1.SetBounds(16, 280, 448, 92);
            this.groupBox1.Controls.AddRange(new Control[] { this.dtpTime, this.cbFrequency });
            this.dtpTime.Format = DateTimePickerFormat.Time;
            this.dtpTime.ShowUpDown = true;
            this.dtpTime.SetBounds(16, 24, 120, 22);
            this.cbFrequency.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFrequency.Items.AddRange(new object[] { "Daily", "Weekly", "Monthly" });
            this.cbFrequency.SetBounds(152, 24, 120, 22);
            this.bViewSchedule.Text = "View Schedule";
            this.bViewSchedule.SetBounds(16, 380, 120, 26);
            this.bViewSchedule.Click += new EventHandler(this.bViewSchedule_Click);
            this.bAdd.Text = "Add to Schedule";
            this.bAdd.SetBounds(228, 380, 120, 26);
            this.bAdd.Click += new EventHandler(this.bAdd_Click);
            this.bClose.Text = "Close";
            this.bClose.SetBounds(389, 380, 75, 26);
            this.bClose.DialogResult = DialogResult.Cancel;
            this.CancelButton = this.bClose;
            this.ClientSize = new System.Drawing.Size(474, 422);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.Add(this.pMain);
            this.pMain.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected virtual bool ValidateInput()
        {
            return this.lbProj.SelectedItem != null;
        }

        protected virtual string GetParameters()
        {
            return String.Empty;
        }

        private void bViewSchedule_Click(object sender, EventArgs e)
        {
            URLStarter.RunURL(TaskScheduler.ScheduledTasks.Folder);
        }

        private void bAdd_Click(object sender, EventArgs e)
        {
            if (!this.ValidateInput()) return;
            if (this.lbProj.SelectedItem == null) {
                MessageBox.Show(this, "Please select a project.", "Scheduler", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            TaskScheduler.ScheduledTasks.Add(this.version.ProductName() + " - " + this.lbProj.SelectedItem, Application.ExecutablePath,
                this.GetParameters(), this.dtpTime.Value, (string)this.cbFrequency.SelectedItem);
        }
    }
}
