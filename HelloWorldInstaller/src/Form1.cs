/*
 * Runs an install or uninstall of one application through the update controller. The constructor
 * configures the controller and reads the first command-line argument and whether the install
 * folder exists; if it goes on, it starts an asynchronous update check. A found update is
 * downloaded while the progress bar tracks it. Once the download finishes, an uninstall is applied
 * at once, while an install enables the button, whose click applies it. mUninstalling is set only
 * in the constructor and selects the branch in both completion handlers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

namespace HelloWorldInstaller
{
	public partial class Form1 : Form
	{
		private string mAppName;
		private string mInstallDir;
		private string mInstallUpdateLocation;
		private string mUninstallUpdateLocation;
		private string mAppID ;
		private string mPublicKey;
		private string mVersion;
		/// <summary>
		/// Set only for the "/uninstall" argument; the check and download handlers read it to
		/// choose their wording and whether to apply right away.
		/// </summary>
		private bool mUninstalling;

		public Form1(string[] args)
		{
			InitializeComponent();

			mAppName = "Hello World";
			mAppID = "00000000-0000-0000-0000-000000000000";
			mPublicKey = "<RSAKeyValue><Modulus>p2O4ZnKm0yZHVlAw8dv3CdL0oHKyzEUZwxv0tK811DsURJhfUlLvgw7CAgHXnXvZ0nUwNjDLPWxl3Rpg/UiNZl2iBf3JJIRD4fyRbbgSn2AclmoWV3mOISkhV4E4nwOmAKKzODNs9FECXMCOjySG96tcHIgT1vGtsvfUXwsP1B0=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

			// Install folder under the user's local application data; whether it exists decides if
			// install or uninstall proceeds, and it is handed to the applied update as
			// "installDir".
			mInstallDir = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), mAppName);
			mInstallUpdateLocation = "http://updates.example/updates/helloworld/installs";
			mUninstallUpdateLocation = "http://updates.example/updates/helloworld/uninstalls";
			mVersion = "0.0.0.0";

			this.Text = string.Format(CultureInfo.CurrentCulture, "{0} Install Utility", mAppName);

			// These replace the values the designer loaded from resources, so the controller uses
			// the fields set above.
			updateController1.ApplicationId = new Guid(mAppID);
			updateController1.PublicKeyToken = mPublicKey;
			updateController1.UpdateLocation = mInstallUpdateLocation;
			updateController1.Version = new Version(mVersion);

			// Only an exact first argument of "/uninstall" switches mode; any other argument skips
			// both branches, so the already-installed test is not made.
			if (args != null && args.Length > 0)
			{
				if (args[0] == "/uninstall")
				{
					if (!Directory.Exists(mInstallDir))
					{
						lblInfo.Text = string.Format(CultureInfo.CurrentCulture, "The {0} application is not installed.", mAppName);
						// Returning here skips CheckForUpdateAsync, so the form only shows the
						// message.
						return;
					}

					lblInfo.Text = "Initiating uninstall...";
					updateController1.Version = new Version("0.0.0.0");
					updateController1.UpdateLocation = mUninstallUpdateLocation;
					lblInfo.Text = string.Format(CultureInfo.CurrentCulture, "Uninstalling {0}", mAppName);
					mUninstalling = true;
				}
			}
			else
			{
				lblInfo.Text = "Initiating install...";
				if (Directory.Exists(mInstallDir))
				{
					lblInfo.Text = string.Format(CultureInfo.CurrentCulture, "The {0} application is already installed.", mAppName);
					return;
				}
			}

			updateController1.CheckForUpdateAsync();
		}

		private void updateController1_CheckForUpdateCompleted(object sender, Kjs.AppLife.Update.Controller.CheckForUpdateCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				lblInfo.Text = "An error occured while looking for the application.";
			}
			else
			{
				// When no update is found, nothing is started and the label keeps its earlier
				// text.
				if (e.Result == true)
				{
					if (mUninstalling)
					{
						lblInfo.Text = "Downloading uninstall...";
					}
					else
					{
						lblInfo.Text = "Downloading application...";
					}
					updateController1.DownloadUpdateAsync();
				}
			}
		}

		private void updateController1_DownloadUpdateCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				lblInfo.Text = "An error occured while downloading install/uninstall.";
			}
			else
			{
				// Sets the bar full whatever percentage was last reported.
				progressBar1.Value = 100;
				if (mUninstalling == true)
				{
					Hashtable h = new Hashtable();
					h.Add("installDir", mInstallDir);
					// No update window and no restart; the hashtable carries the install folder to
					// the applied update.
					updateController1.ApplyUpdate(Kjs.AppLife.Update.Controller.ApplyUpdateOptions.NoUpdateWindow | Kjs.AppLife.Update.Controller.ApplyUpdateOptions.NoRestart, h);
				}
				else
				{
					lblInfo.Text = "The application is ready to install.";
					btnInstall.Enabled = true;
					chkStartApp.Enabled = true;
				}
			}
		}

		private void btnInstall_Click(object sender, EventArgs e)
		{
			Hashtable h = new Hashtable();
			h.Add("installDir", mInstallDir);
			// bool.ToString gives "True" or "False".
			h.Add("startApp", chkStartApp.Checked.ToString());
			updateController1.ApplyUpdate(Kjs.AppLife.Update.Controller.ApplyUpdateOptions.AutoClose | Kjs.AppLife.Update.Controller.ApplyUpdateOptions.NoRestart, h);
		}

		private void updateController1_DownloadUpdateProgressChanged(object sender, Kjs.AppLife.Update.Controller.DownloadUpdateProgressChangedEventArgs e)
		{
			// Assigned directly, relying on the bar's default 0 to 100 range.
			progressBar1.Value = e.ProgressPercentage;
		}
	}
}
