namespace WeldaNor.UI
{
    partial class AdvancedSettingsControl
    {
        private void InitializeComponent()
        {
            this.schedulerCheckBox = new System.Windows.Forms.CheckBox();
            this.scheduleLabel = new System.Windows.Forms.Label();
            this.weekDropDown = new System.Windows.Forms.ComboBox();
            this.dayDropDown = new System.Windows.Forms.ComboBox();
            this.atLabel = new System.Windows.Forms.Label();
            this.hourDropDown = new System.Windows.Forms.ComboBox();
            this.minuteDropDown = new System.Windows.Forms.ComboBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // schedulerCheckBox
            // 
            this.schedulerCheckBox.AutoSize = true;
            this.schedulerCheckBox.Location = new System.Drawing.Point(12, 12);
            this.schedulerCheckBox.Name = "schedulerCheckBox";
            this.schedulerCheckBox.Text = "Upload automatically every month";
            // 
            // scheduleLabel
            // 
            this.scheduleLabel.AutoSize = true;
            this.scheduleLabel.Location = new System.Drawing.Point(12, 44);
            this.scheduleLabel.Name = "scheduleLabel";
            this.scheduleLabel.Text = "On the";
            // 
            // weekDropDown
            // 
            this.weekDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.weekDropDown.Location = new System.Drawing.Point(60, 41);
            this.weekDropDown.Name = "weekDropDown";
            this.weekDropDown.Size = new System.Drawing.Size(80, 21);
            // 
            // dayDropDown
            // 
            this.dayDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dayDropDown.Location = new System.Drawing.Point(146, 41);
            this.dayDropDown.Name = "dayDropDown";
            this.dayDropDown.Size = new System.Drawing.Size(90, 21);
            // 
            // atLabel
            // 
            this.atLabel.AutoSize = true;
            this.atLabel.Location = new System.Drawing.Point(242, 44);
            this.atLabel.Name = "atLabel";
            this.atLabel.Text = "at";
            // 
            // hourDropDown
            // 
            this.hourDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.hourDropDown.Location = new System.Drawing.Point(262, 41);
            this.hourDropDown.Name = "hourDropDown";
            this.hourDropDown.Size = new System.Drawing.Size(45, 21);
            // 
            // minuteDropDown
            // 
            this.minuteDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.minuteDropDown.Location = new System.Drawing.Point(313, 41);
            this.minuteDropDown.Name = "minuteDropDown";
            this.minuteDropDown.Size = new System.Drawing.Size(45, 21);
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(12, 80);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(100, 25);
            this.saveButton.Text = "Save";
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // backButton
            // 
            this.backButton.Location = new System.Drawing.Point(118, 80);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(100, 25);
            this.backButton.Text = "Back";
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // AdvancedSettingsControl
            // 
            this.Controls.Add(this.schedulerCheckBox);
            this.Controls.Add(this.scheduleLabel);
            this.Controls.Add(this.weekDropDown);
            this.Controls.Add(this.dayDropDown);
            this.Controls.Add(this.atLabel);
            this.Controls.Add(this.hourDropDown);
            this.Controls.Add(this.minuteDropDown);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.backButton);
            this.Name = "AdvancedSettingsControl";
            this.Size = new System.Drawing.Size(380, 120);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox schedulerCheckBox;
        private System.Windows.Forms.Label scheduleLabel;
        private System.Windows.Forms.ComboBox weekDropDown;
        private System.Windows.Forms.ComboBox dayDropDown;
        private System.Windows.Forms.Label atLabel;
        private System.Windows.Forms.ComboBox hourDropDown;
        private System.Windows.Forms.ComboBox minuteDropDown;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button backButton;
    }
}
