namespace TalraLor
{
	partial class MainForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.btnUpdate = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.btnExit = new System.Windows.Forms.Button();
			this.lblAction = new System.Windows.Forms.Label();
			this.lblMsg = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.chbFactoryReset = new System.Windows.Forms.CheckBox();
			this.pictureBox_logo = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo)).BeginInit();
			this.SuspendLayout();
			// 
			// btnUpdate
			// 
			this.btnUpdate.Enabled = false;
			this.btnUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.btnUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnUpdate.Location = new System.Drawing.Point(9, 30);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(269, 59);
			this.btnUpdate.TabIndex = 1;
			this.btnUpdate.Text = "UPDATE";
			this.btnUpdate.UseVisualStyleBackColor = true;
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.BackColor = System.Drawing.SystemColors.Control;
			this.progressBar1.Location = new System.Drawing.Point(9, 138);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(269, 25);
			this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.progressBar1.TabIndex = 19;
			// 
			// btnExit
			// 
			this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.btnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnExit.Location = new System.Drawing.Point(403, 174);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(111, 59);
			this.btnExit.TabIndex = 20;
			this.btnExit.Text = "Exit";
			this.btnExit.UseVisualStyleBackColor = true;
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// lblAction
			// 
			this.lblAction.AutoSize = true;
			this.lblAction.BackColor = System.Drawing.Color.White;
			this.lblAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAction.Location = new System.Drawing.Point(153, 93);
			this.lblAction.Name = "lblAction";
			this.lblAction.Size = new System.Drawing.Size(331, 30);
			this.lblAction.TabIndex = 21;
			this.lblAction.Text = "no function";
			this.lblAction.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblMsg
			// 
			this.lblMsg.AutoSize = true;
			this.lblMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMsg.Location = new System.Drawing.Point(10, 168);
			this.lblMsg.Name = "lblMsg";
			this.lblMsg.Size = new System.Drawing.Size(391, 65);
			this.lblMsg.TabIndex = 22;
			this.lblMsg.Text = "System disconnected.";
			// 
			// lblVersion
			// 
			this.lblVersion.AutoSize = true;
			this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblVersion.Location = new System.Drawing.Point(285, 19);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(229, 14);
			this.lblVersion.TabIndex = 24;
			this.lblVersion.Text = "no function";
			// 
			// chbFactoryReset
			// 
			this.chbFactoryReset.AutoSize = true;
			this.chbFactoryReset.Checked = true;
			this.chbFactoryReset.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbFactoryReset.Enabled = false;
			this.chbFactoryReset.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chbFactoryReset.Location = new System.Drawing.Point(386, 36);
			this.chbFactoryReset.Name = "chbFactoryReset";
			this.chbFactoryReset.Size = new System.Drawing.Size(137, 19);
			this.chbFactoryReset.TabIndex = 25;
			this.chbFactoryReset.Text = "Factory Reset";
			this.chbFactoryReset.UseVisualStyleBackColor = true;
			this.chbFactoryReset.Visible = false;
			// 
			// pictureBox_logo
			// 
			this.pictureBox_logo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_logo.Image")));
			this.pictureBox_logo.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_logo.InitialImage")));
			this.pictureBox_logo.Location = new System.Drawing.Point(21, 174);
			this.pictureBox_logo.Name = "pictureBox_logo";
			this.pictureBox_logo.Size = new System.Drawing.Size(128, 59);
			this.pictureBox_logo.TabIndex = 26;
			this.pictureBox_logo.TabStop = false;
			// 
			// MainForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(527, 242);
			this.Controls.Add(this.pictureBox_logo);
			this.Controls.Add(this.lblMsg);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.chbFactoryReset);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.lblAction);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "System Update";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private System.Windows.Forms.PictureBox pictureBox_logo;
		private System.Windows.Forms.CheckBox chbFactoryReset;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblMsg;
		private System.Windows.Forms.Label lblAction;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Button btnUpdate;

	}
}
