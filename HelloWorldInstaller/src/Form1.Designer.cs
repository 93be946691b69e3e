namespace HelloWorldInstaller
{
	partial class Form1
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.updateController1 = new Kjs.AppLife.Update.Controller.UpdateController(this.components);
			this.lblInfo = new System.Windows.Forms.Label();
			this.btnInstall = new System.Windows.Forms.Button();
			this.chkStartApp = new System.Windows.Forms.CheckBox();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// updateController1
			// 
			this.updateController1.ApplicationId = new System.Guid("00000000-0000-0000-0000-000000000000");
			this.updateController1.BypassProxyOnLocal = true;
			this.updateController1.PublicKeyToken = resources.GetString("updateController1.PublicKeyToken");
			this.updateController1.UpdateLocation = "C:\\Users\\devuser\\Desktop\\HelloWorldInstaller\\Updates\\Installs";
			this.updateController1.Version = ((System.Version)(resources.GetObject("updateController1.Version")));
			this.updateController1.DownloadUpdateCompleted += new System.ComponentModel.AsyncCompletedEventHandler(this.updateController1_DownloadUpdateCompleted);
			this.updateController1.DownloadUpdateProgressChanged += new Kjs.AppLife.Update.Controller.DownloadUpdateProgressChangedEventHandler(this.updateController1_DownloadUpdateProgressChanged);
			this.updateController1.CheckForUpdateCompleted += new Kjs.AppLife.Update.Controller.CheckForUpdateCompletedEventHandler(this.updateController1_CheckForUpdateCompleted);
			// 
			// lblInfo
			// 
			this.lblInfo.AutoSize = true;
			this.lblInfo.Location = new System.Drawing.Point(13, 20);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(98, 13);
			this.lblInfo.TabIndex = 0;
			this.lblInfo.Text = "Application Installer";
			// 
			// btnInstall
			// 
			this.btnInstall.Enabled = false;
			this.btnInstall.Location = new System.Drawing.Point(240, 112);
			this.btnInstall.Name = "btnInstall";
			this.btnInstall.Size = new System.Drawing.Size(75, 23);
			this.btnInstall.TabIndex = 1;
			this.btnInstall.Text = "Install";
			this.btnInstall.UseVisualStyleBackColor = true;
			this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
			// 
			// chkStartApp
			// 
			this.chkStartApp.AutoSize = true;
			this.chkStartApp.Checked = true;
			this.chkStartApp.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkStartApp.Enabled = false;
			this.chkStartApp.Location = new System.Drawing.Point(16, 85);
			this.chkStartApp.Name = "chkStartApp";
			this.chkStartApp.Size = new System.Drawing.Size(155, 17);
			this.chkStartApp.TabIndex = 2;
			this.chkStartApp.Text = "Start application after install";
			this.chkStartApp.UseVisualStyleBackColor = true;
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(16, 45);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(299, 23);
			this.progressBar1.TabIndex = 3;
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(327, 150);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.chkStartApp);
			this.Controls.Add(this.btnInstall);
			this.Controls.Add(this.lblInfo);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form1";
			this.Text = "Application Installer";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private Kjs.AppLife.Update.Controller.UpdateController updateController1;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.Button btnInstall;
		private System.Windows.Forms.CheckBox chkStartApp;
		private System.Windows.Forms.ProgressBar progressBar1;
	}
}
