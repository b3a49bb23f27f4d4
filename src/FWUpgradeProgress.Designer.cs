namespace OBDERENTool
{
    partial class FWUpgradeProgress
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_OK = new System.Windows.Forms.Button();
            this.label_FWUpgrade = new System.Windows.Forms.Label();
            this.progressBar_FWUpgrade = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Font = new System.Drawing.Font("宋体", 14F);
            this.button_OK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_OK.Location = new System.Drawing.Point(183, 203);
            this.button_OK.Margin = new System.Windows.Forms.Padding(2);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(144, 45);
            this.button_OK.TabIndex = 5;
            this.button_OK.Text = "确认";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Visible = false;
            // 
            // label_FWUpgrade
            // 
            this.label_FWUpgrade.AutoSize = true;
            this.label_FWUpgrade.Font = new System.Drawing.Font("宋体", 14F);
            this.label_FWUpgrade.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_FWUpgrade.Location = new System.Drawing.Point(77, 52);
            this.label_FWUpgrade.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label_FWUpgrade.Name = "label_FWUpgrade";
            this.label_FWUpgrade.Size = new System.Drawing.Size(123, 19);
            this.label_FWUpgrade.TabIndex = 4;
            this.label_FWUpgrade.Text = "固件升级中：";
            // 
            // progressBar_FWUpgrade
            // 
            this.progressBar_FWUpgrade.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.progressBar_FWUpgrade.Location = new System.Drawing.Point(79, 109);
            this.progressBar_FWUpgrade.Margin = new System.Windows.Forms.Padding(2);
            this.progressBar_FWUpgrade.Name = "progressBar_FWUpgrade";
            this.progressBar_FWUpgrade.Size = new System.Drawing.Size(377, 57);
            this.progressBar_FWUpgrade.TabIndex = 3;
            // 
            // FWUpgradeProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(533, 300);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.label_FWUpgrade);
            this.Controls.Add(this.progressBar_FWUpgrade);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FWUpgradeProgress";
            this.Text = "固件升级中";
            this.Resize += new System.EventHandler(this.UpgradeProcess_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Label label_FWUpgrade;
        private System.Windows.Forms.ProgressBar progressBar_FWUpgrade;
    }
}
