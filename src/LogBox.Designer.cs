namespace OBDERENTool
{
	partial class LogBox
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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.textBox_FileLog = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// textBox_FileLog
			// 
			this.textBox_FileLog.Font = new System.Drawing.Font("宋体", 9F);
			this.textBox_FileLog.Location = new System.Drawing.Point(13, 13);
			this.textBox_FileLog.Margin = new System.Windows.Forms.Padding(4);
			this.textBox_FileLog.Multiline = true;
			this.textBox_FileLog.Name = "textBox_FileLog";
			this.textBox_FileLog.ReadOnly = true;
			this.textBox_FileLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_FileLog.Size = new System.Drawing.Size(2142, 1431);
			this.textBox_FileLog.TabIndex = 1;
			// 
			// LogBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 21F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(2201, 1499);
			this.Controls.Add(this.textBox_FileLog);
			this.Name = "LogBox";
			this.Text = "LogBox";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.TextBox textBox_FileLog;
	}
}
