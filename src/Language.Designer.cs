namespace OBDERENTool
{
	partial class Language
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
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.comboBoxLanguageSelect = new System.Windows.Forms.ComboBox();
			this.labelCurrentLanguage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Font = new System.Drawing.Font("宋体", 12F);
			this.buttonCancel.Location = new System.Drawing.Point(383, 219);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(159, 54);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "取消";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Font = new System.Drawing.Font("宋体", 12F);
			this.buttonOK.Location = new System.Drawing.Point(194, 219);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(159, 54);
			this.buttonOK.TabIndex = 6;
			this.buttonOK.Text = "确定";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_click);
			// 
			// comboBoxLanguageSelect
			// 
			this.comboBoxLanguageSelect.FormattingEnabled = true;
			this.comboBoxLanguageSelect.Location = new System.Drawing.Point(194, 79);
			this.comboBoxLanguageSelect.Margin = new System.Windows.Forms.Padding(4);
			this.comboBoxLanguageSelect.Name = "comboBoxLanguageSelect";
			this.comboBoxLanguageSelect.Size = new System.Drawing.Size(348, 27);
			this.comboBoxLanguageSelect.TabIndex = 4;
			// 
			// labelCurrentLanguage
			// 
			this.labelCurrentLanguage.Location = new System.Drawing.Point(23, 79);
			this.labelCurrentLanguage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.labelCurrentLanguage.Name = "labelCurrentLanguage";
			this.labelCurrentLanguage.Size = new System.Drawing.Size(154, 36);
			this.labelCurrentLanguage.TabIndex = 3;
			this.labelCurrentLanguage.Text = "语言：";
			// 
			// Language
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(670, 299);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.comboBoxLanguageSelect);
			this.Controls.Add(this.labelCurrentLanguage);
			this.Font = new System.Drawing.Font("宋体", 14F);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Language";
			this.Text = "语言配置";
			this.Resize += new System.EventHandler(this.Language_Resize);
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.ComboBox comboBoxLanguageSelect;
		private System.Windows.Forms.Label labelCurrentLanguage;
	}
}
