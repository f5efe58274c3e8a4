namespace WeldaNor.UI
{
    partial class MainControl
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
            this.progressLabel = new System.Windows.Forms.Label();
            this.warningLbl = new System.Windows.Forms.Label();
            this.uploadDataButton = new System.Windows.Forms.Button();
            this.settingsButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.overallProgress = new System.Windows.Forms.ProgressBar();
            this.uploadProgress = new System.Windows.Forms.ProgressBar();
            this.loadingGif = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.loadingGif)).BeginInit();
            this.SuspendLayout();
            // 
            // progressLabel
            // 
            this.progressLabel.AutoSize = true;
            this.progressLabel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressLabel.Location = new System.Drawing.Point(151, 60);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(116, 16);
            this.progressLabel.TabIndex = 6;
            this.progressLabel.Text = "Initializing Upload";
            this.progressLabel.Visible = false;
            // 
            // warningLbl
            // 
            this.warningLbl.AutoSize = true;
            this.warningLbl.ForeColor = System.Drawing.Color.Red;
            this.warningLbl.Location = new System.Drawing.Point(12, 84);
            this.warningLbl.MinimumSize = new System.Drawing.Size(400, 13);
            this.warningLbl.Name = "warningLbl";
            this.warningLbl.Size = new System.Drawing.Size(400, 13);
            this.warningLbl.TabIndex = 7;
            this.warningLbl.Text = "Please select a valid Standard Fee Schedule by clicking settings button left below";
            this.warningLbl.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.warningLbl.Visible = false;
            // 
            // uploadDataButton
            // 
            this.uploadDataButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uploadDataButton.Font = new System.Drawing.Font("Segoe UI", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uploadDataButton.Location = new System.Drawing.Point(88, 100);
            this.uploadDataButton.Name = "uploadDataButton";
            this.uploadDataButton.Size = new System.Drawing.Size(241, 94);
            this.uploadDataButton.TabIndex = 8;
            this.uploadDataButton.Text = "&Upload Data";
            this.uploadDataButton.UseVisualStyleBackColor = false;
            this.uploadDataButton.Click += new System.EventHandler(this.uploadDataButton_Click);
            // 
            // settingsButton
            // 
            this.settingsButton.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.settingsButton.Location = new System.Drawing.Point(15, 200);
            this.settingsButton.Name = "settingsButton";
            this.settingsButton.Size = new System.Drawing.Size(104, 44);
            this.settingsButton.TabIndex = 9;
            this.settingsButton.Text = "&Settings";
            this.settingsButton.UseVisualStyleBackColor = true;
            this.settingsButton.Click += new System.EventHandler(this.SettingsButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.closeButton.Location = new System.Drawing.Point(302, 200);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(113, 44);
            this.closeButton.TabIndex = 10;
            this.closeButton.Text = "&Minimize";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // overallProgress
            // 
            this.overallProgress.Location = new System.Drawing.Point(128, 44);
            this.overallProgress.Name = "overallProgress";
            this.overallProgress.Size = new System.Drawing.Size(165, 13);
            this.overallProgress.TabIndex = 11;
            // 
            // uploadProgress
            // 
            this.uploadProgress.Location = new System.Drawing.Point(128, 15);
            this.uploadProgress.Name = "uploadProgress";
            this.uploadProgress.Size = new System.Drawing.Size(165, 23);
            this.uploadProgress.TabIndex = 0;
            // 
            // loadingGif
            // 
            this.loadingGif.Image = global::WeldaNor.UI.Properties.Resources.loading;
            this.loadingGif.Location = new System.Drawing.Point(128, 60);
            this.loadingGif.Name = "loadingGif";
            this.loadingGif.Size = new System.Drawing.Size(17, 21);
            this.loadingGif.TabIndex = 5;
            this.loadingGif.TabStop = false;
            this.loadingGif.Visible = false;
            // 
            // MainControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uploadProgress);
            this.Controls.Add(this.overallProgress);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.settingsButton);
            this.Controls.Add(this.uploadDataButton);
            this.Controls.Add(this.warningLbl);
            this.Controls.Add(this.progressLabel);
            this.Controls.Add(this.loadingGif);
            this.Name = "MainControl";
            this.Size = new System.Drawing.Size(429, 261);
            this.Load += new System.EventHandler(this.MainControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.loadingGif)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox loadingGif;
        private System.Windows.Forms.Label progressLabel;
        private System.Windows.Forms.Label warningLbl;
        private System.Windows.Forms.Button uploadDataButton;
        private System.Windows.Forms.Button settingsButton;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.ProgressBar overallProgress;
        private System.Windows.Forms.ProgressBar uploadProgress;
    }
}
