namespace WeldaNor.UI
{
    partial class ApprovalForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button delayButton;
        private System.Windows.Forms.Button modifyButton;

        /// <summary>
        /// Initializes the UI components and layout for the ApprovalForm.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new System.Windows.Forms.Label();
            okButton = new System.Windows.Forms.Button();
            delayButton = new System.Windows.Forms.Button();
            modifyButton = new System.Windows.Forms.Button();
            SuspendLayout();
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 21);
            label1.MaximumSize = new System.Drawing.Size(300, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(296, 39);
            label1.TabIndex = 0;
            label1.Text = "Apparently you have not yet uploaded your ElriNix data from last month. The automatic Scheduler is set to do the upload for you in 30 minutes.";
            //
            // okButton
            //
            okButton.Location = new System.Drawing.Point(15, 86);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.TabIndex = 1;
            okButton.Text = "OK";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new System.EventHandler(okButton_Click);
            //
            // delayButton
            //
            delayButton.Location = new System.Drawing.Point(108, 86);
            delayButton.Name = "delayButton";
            delayButton.Size = new System.Drawing.Size(75, 23);
            delayButton.TabIndex = 2;
            delayButton.Text = "Delay 1 day";
            delayButton.UseVisualStyleBackColor = true;
            delayButton.Click += new System.EventHandler(delayButton_Click);
            //
            // modifyButton
            //
            modifyButton.Location = new System.Drawing.Point(206, 86);
            modifyButton.Name = "modifyButton";
            modifyButton.Size = new System.Drawing.Size(75, 23);
            modifyButton.TabIndex = 3;
            modifyButton.Text = "Modify/Stop Scheduler";
            modifyButton.UseVisualStyleBackColor = true;
            modifyButton.Click += new System.EventHandler(modifyButton_Click);
            //
            // ApprovalForm
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(317, 144);
            ControlBox = false;
            Controls.Add(modifyButton);
            Controls.Add(delayButton);
            Controls.Add(okButton);
            Controls.Add(label1);
            Name = "ApprovalForm";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Upload Approval";
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
