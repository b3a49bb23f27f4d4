namespace OBDERENTool
{
	partial class IPRanges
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
			this.label_start = new System.Windows.Forms.Label();
			this.textBox_start = new System.Windows.Forms.TextBox();
			this.label_end = new System.Windows.Forms.Label();
			this.textBox_end = new System.Windows.Forms.TextBox();
			this.button_add = new System.Windows.Forms.Button();
			this.button_delete = new System.Windows.Forms.Button();
			this.checkedListBox_ranges = new System.Windows.Forms.CheckedListBox();
			this.label_comments = new System.Windows.Forms.Label();
			this.textBox_comments = new System.Windows.Forms.TextBox();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label_start.Location = new System.Drawing.Point(12, 15);
			this.label_start.Size = new System.Drawing.Size(70, 23);
			this.textBox_start.Location = new System.Drawing.Point(85, 12);
			this.textBox_start.Name = "textBox_start";
			this.textBox_start.Size = new System.Drawing.Size(130, 23);
			this.label_end.Location = new System.Drawing.Point(225, 15);
			this.label_end.Size = new System.Drawing.Size(70, 23);
			this.textBox_end.Location = new System.Drawing.Point(298, 12);
			this.textBox_end.Name = "textBox_end";
			this.textBox_end.Size = new System.Drawing.Size(130, 23);
			this.button_add.Location = new System.Drawing.Point(12, 45);
			this.button_add.Name = "button_add";
			this.button_add.Size = new System.Drawing.Size(100, 30);
			this.button_add.Click += new System.EventHandler(this.button_add_Click);
			this.button_delete.Location = new System.Drawing.Point(120, 45);
			this.button_delete.Name = "button_delete";
			this.button_delete.Size = new System.Drawing.Size(100, 30);
			this.button_delete.Click += new System.EventHandler(this.button_delete_Click);
			this.checkedListBox_ranges.Location = new System.Drawing.Point(12, 85);
			this.checkedListBox_ranges.Name = "checkedListBox_ranges";
			this.checkedListBox_ranges.Size = new System.Drawing.Size(416, 120);
			this.label_comments.Location = new System.Drawing.Point(12, 218);
			this.label_comments.Size = new System.Drawing.Size(70, 23);
			this.textBox_comments.Location = new System.Drawing.Point(85, 215);
			this.textBox_comments.Name = "textBox_comments";
			this.textBox_comments.Size = new System.Drawing.Size(343, 23);
			this.button_OK.Location = new System.Drawing.Point(220, 252);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(100, 30);
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(328, 252);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(100, 30);
			this.AcceptButton = this.button_OK;
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(440, 294);
			this.Controls.Add(this.label_start);
			this.Controls.Add(this.textBox_start);
			this.Controls.Add(this.label_end);
			this.Controls.Add(this.textBox_end);
			this.Controls.Add(this.button_add);
			this.Controls.Add(this.button_delete);
			this.Controls.Add(this.checkedListBox_ranges);
			this.Controls.Add(this.label_comments);
			this.Controls.Add(this.textBox_comments);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IPRanges";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private System.Windows.Forms.Label label_start;
		private System.Windows.Forms.TextBox textBox_start;
		private System.Windows.Forms.Label label_end;
		private System.Windows.Forms.TextBox textBox_end;
		private System.Windows.Forms.Button button_add;
		private System.Windows.Forms.Button button_delete;
		private System.Windows.Forms.CheckedListBox checkedListBox_ranges;
		private System.Windows.Forms.Label label_comments;
		private System.Windows.Forms.TextBox textBox_comments;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
	}
}
