namespace WeldaNor.UI
{
    partial class SettingsControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.Panel1 = new System.Windows.Forms.Panel();
            this.closeButton = new System.Windows.Forms.Button();
            this.grpDentalSystem = new System.Windows.Forms.GroupBox();
            this.btnPMSPath = new System.Windows.Forms.Button();
            this.testConnectionBtn = new System.Windows.Forms.Button();
            this.updateSaveButton = new System.Windows.Forms.Button();
            this.feeSchedDropDown = new System.Windows.Forms.ComboBox();
            this.txtPMSPath = new System.Windows.Forms.TextBox();
            this.dentalSystemsDropDown = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.grpOfficeKey = new System.Windows.Forms.GroupBox();
            this.lblKeyStatus = new System.Windows.Forms.Label();
            this.registerKeyButton = new System.Windows.Forms.Button();
            this.officeKeyTxtBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.advancedSettingsButton = new System.Windows.Forms.Button();
            this.RegisterInfoLabel = new System.Windows.Forms.Label();
            this.fbdPMSDataPath = new System.Windows.Forms.FolderBrowserDialog();
            this.Panel1.SuspendLayout();
            this.grpDentalSystem.SuspendLayout();
            this.grpOfficeKey.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.Controls.Add(this.closeButton);
            this.Panel1.Controls.Add(this.grpDentalSystem);
            this.Panel1.Controls.Add(this.grpOfficeKey);
            this.Panel1.Controls.Add(this.versionLabel);
            this.Panel1.Controls.Add(this.advancedSettingsButton);
            this.Panel1.Location = new System.Drawing.Point(6, 38);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(512, 305);
            this.Panel1.TabIndex = 27;
            // 
            // closeButton
            // 
            this.closeButton.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.closeButton.Location = new System.Drawing.Point(413, 269);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(87, 33);
            this.closeButton.TabIndex = 25;
            this.closeButton.Text = "&Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // grpDentalSystem
            // 
            this.grpDentalSystem.Controls.Add(this.btnPMSPath);
            this.grpDentalSystem.Controls.Add(this.testConnectionBtn);
            this.grpDentalSystem.Controls.Add(this.updateSaveButton);
            this.grpDentalSystem.Controls.Add(this.feeSchedDropDown);
            this.grpDentalSystem.Controls.Add(this.txtPMSPath);
            this.grpDentalSystem.Controls.Add(this.dentalSystemsDropDown);
            this.grpDentalSystem.Controls.Add(this.label4);
            this.grpDentalSystem.Controls.Add(this.label3);
            this.grpDentalSystem.Controls.Add(this.label2);
            this.grpDentalSystem.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpDentalSystem.Location = new System.Drawing.Point(16, 90);
            this.grpDentalSystem.Name = "grpDentalSystem";
            this.grpDentalSystem.Size = new System.Drawing.Size(484, 173);
            this.grpDentalSystem.TabIndex = 29;
            this.grpDentalSystem.TabStop = false;
            this.grpDentalSystem.Text = "Dental Practice Management Settings";
            // 
            // btnPMSPath
            // 
            this.btnPMSPath.Location = new System.Drawing.Point(448, 71);
            this.btnPMSPath.Name = "btnPMSPath";
            this.btnPMSPath.Size = new System.Drawing.Size(30, 25);
            this.btnPMSPath.TabIndex = 31;
            this.btnPMSPath.Text = "...";
            this.btnPMSPath.UseVisualStyleBackColor = true;
            this.btnPMSPath.Click += new System.EventHandler(this.btnPMSPath_Click);
            // 
            // testConnectionBtn
            // 
            this.testConnectionBtn.Location = new System.Drawing.Point(9, 102);
            this.testConnectionBtn.Name = "testConnectionBtn";
            this.testConnectionBtn.Size = new System.Drawing.Size(160, 23);
            this.testConnectionBtn.TabIndex = 29;
            this.testConnectionBtn.Text = "Please click here to test connection";
            this.testConnectionBtn.UseVisualStyleBackColor = true;
            this.testConnectionBtn.Click += new System.EventHandler(this.testConnectionBtn_Click);
            // 
            // updateSaveButton
            // 
            this.updateSaveButton.Location = new System.Drawing.Point(361, 137);
            this.updateSaveButton.Name = "updateSaveButton";
            this.updateSaveButton.Size = new System.Drawing.Size(117, 26);
            this.updateSaveButton.TabIndex = 30;
            this.updateSaveButton.Text = "&Save && Update";
            this.updateSaveButton.UseVisualStyleBackColor = true;
            this.updateSaveButton.Click += new System.EventHandler(this.updateSaveButton_Click);
            // 
            // feeSchedDropDown
            // 
            this.feeSchedDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.feeSchedDropDown.FormattingEnabled = true;
            this.feeSchedDropDown.Location = new System.Drawing.Point(156, 138);
            this.feeSchedDropDown.Name = "feeSchedDropDown";
            this.feeSchedDropDown.Size = new System.Drawing.Size(157, 26);
            this.feeSchedDropDown.TabIndex = 1;
            this.feeSchedDropDown.SelectedIndexChanged += new System.EventHandler(this.feeSchedDropDown_SelectedIndexChanged);
            // 
            // txtPMSPath
            // 
            this.txtPMSPath.Location = new System.Drawing.Point(9, 71);
            this.txtPMSPath.Name = "txtPMSPath";
            this.txtPMSPath.Size = new System.Drawing.Size(433, 25);
            this.txtPMSPath.TabIndex = 29;
            // 
            // dentalSystemsDropDown
            // 
            this.dentalSystemsDropDown.DisplayMember = "Text";
            this.dentalSystemsDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dentalSystemsDropDown.FormattingEnabled = true;
            this.dentalSystemsDropDown.Location = new System.Drawing.Point(100, 21);
            this.dentalSystemsDropDown.Name = "dentalSystemsDropDown";
            this.dentalSystemsDropDown.Size = new System.Drawing.Size(223, 26);
            this.dentalSystemsDropDown.TabIndex = 29;
            this.dentalSystemsDropDown.ValueMember = "Value";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 141);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(144, 18);
            this.label4.TabIndex = 2;
            this.label4.Text = "Standard Fee Schedule*";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(117, 18);
            this.label3.TabIndex = 1;
            this.label3.Text = "Dental System Path";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 18);
            this.label2.TabIndex = 0;
            this.label2.Text = "Dental System";
            // 
            // grpOfficeKey
            // 
            this.grpOfficeKey.Controls.Add(this.lblKeyStatus);
            this.grpOfficeKey.Controls.Add(this.registerKeyButton);
            this.grpOfficeKey.Controls.Add(this.officeKeyTxtBox);
            this.grpOfficeKey.Controls.Add(this.label1);
            this.grpOfficeKey.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpOfficeKey.Location = new System.Drawing.Point(16, 3);
            this.grpOfficeKey.Name = "grpOfficeKey";
            this.grpOfficeKey.Size = new System.Drawing.Size(484, 81);
            this.grpOfficeKey.TabIndex = 26;
            this.grpOfficeKey.TabStop = false;
            this.grpOfficeKey.Text = "Product Registration";
            // 
            // lblKeyStatus
            // 
            this.lblKeyStatus.AutoSize = true;
            this.lblKeyStatus.Location = new System.Drawing.Point(226, 52);
            this.lblKeyStatus.Name = "lblKeyStatus";
            this.lblKeyStatus.Size = new System.Drawing.Size(0, 18);
            this.lblKeyStatus.TabIndex = 21;
            // 
            // registerKeyButton
            // 
            this.registerKeyButton.Location = new System.Drawing.Point(105, 47);
            this.registerKeyButton.Name = "registerKeyButton";
            this.registerKeyButton.Size = new System.Drawing.Size(115, 28);
            this.registerKeyButton.TabIndex = 0;
            this.registerKeyButton.Text = "&Register Office Key";
            this.registerKeyButton.UseVisualStyleBackColor = true;
            this.registerKeyButton.Click += new System.EventHandler(this.registerKeyButton_Click);
            // 
            // officeKeyTxtBox
            // 
            this.officeKeyTxtBox.Location = new System.Drawing.Point(105, 16);
            this.officeKeyTxtBox.Name = "officeKeyTxtBox";
            this.officeKeyTxtBox.Size = new System.Drawing.Size(373, 25);
            this.officeKeyTxtBox.TabIndex = 20;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 15);
            this.label1.TabIndex = 17;
            this.label1.Text = "Office License Key";
            // 
            // versionLabel
            // 
            this.versionLabel.AutoSize = true;
            this.versionLabel.Location = new System.Drawing.Point(158, 275);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(45, 13);
            this.versionLabel.TabIndex = 24;
            this.versionLabel.Text = "Version:";
            // 
            // advancedSettingsButton
            // 
            this.advancedSettingsButton.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.advancedSettingsButton.Location = new System.Drawing.Point(16, 269);
            this.advancedSettingsButton.Name = "advancedSettingsButton";
            this.advancedSettingsButton.Size = new System.Drawing.Size(139, 33);
            this.advancedSettingsButton.TabIndex = 21;
            this.advancedSettingsButton.Text = "&Advanced Settings";
            this.advancedSettingsButton.UseVisualStyleBackColor = true;
            this.advancedSettingsButton.Click += new System.EventHandler(this.btnAdvanced_Click);
            // 
            // RegisterInfoLabel
            // 
            this.RegisterInfoLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.RegisterInfoLabel.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.RegisterInfoLabel.Location = new System.Drawing.Point(0, 0);
            this.RegisterInfoLabel.Name = "RegisterInfoLabel";
            this.RegisterInfoLabel.Size = new System.Drawing.Size(523, 35);
            this.RegisterInfoLabel.TabIndex = 28;
            this.RegisterInfoLabel.Text = "You must register your Office Key";
            this.RegisterInfoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.RegisterInfoLabel);
            this.Controls.Add(this.Panel1);
            this.Name = "SettingsControl";
            this.Size = new System.Drawing.Size(523, 350);
            this.Load += new System.EventHandler(this.SettingsControl_Load);
            this.Panel1.ResumeLayout(false);
            this.Panel1.PerformLayout();
            this.grpDentalSystem.ResumeLayout(false);
            this.grpDentalSystem.PerformLayout();
            this.grpOfficeKey.ResumeLayout(false);
            this.grpOfficeKey.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Label RegisterInfoLabel;
        private System.Windows.Forms.FolderBrowserDialog fbdPMSDataPath;
        private System.Windows.Forms.Button registerKeyButton;
        private System.Windows.Forms.TextBox officeKeyTxtBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox grpOfficeKey;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.Button advancedSettingsButton;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.GroupBox grpDentalSystem;
        private System.Windows.Forms.TextBox txtPMSPath;
        private System.Windows.Forms.ComboBox dentalSystemsDropDown;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox feeSchedDropDown;
        private System.Windows.Forms.Button btnPMSPath;
        private System.Windows.Forms.Button testConnectionBtn;
        private System.Windows.Forms.Button updateSaveButton;
        private System.Windows.Forms.Label lblKeyStatus;
    }
}
