// Stand-in for the update controller library, which no registry serves. It checks an update location
// over HTTP and downloads the package for real; ApplyUpdate stands in for the update engine, which is
// not rebuilt: it runs the package's actions in this process, shows no window and restarts nothing.
// No signature is checked, so PublicKeyToken and BypassProxyOnLocal are only kept.
using Kjs.AppLife.Update.Engine.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;

namespace Kjs.AppLife.Update.Controller
{
	[Flags]
	public enum ApplyUpdateOptions
	{
		AutoClose = 1,
		NoRestart = 2,
		NoUpdateWindow = 4
	}

	public delegate void CheckForUpdateCompletedEventHandler(object sender, CheckForUpdateCompletedEventArgs e);

	public class CheckForUpdateCompletedEventArgs : AsyncCompletedEventArgs
	{
		public CheckForUpdateCompletedEventArgs(bool result, Exception error) : base(error, false, null)
		{
			Result = result;
		}

		public bool Result { get; }
	}

	public delegate void DownloadUpdateProgressChangedEventHandler(object sender, DownloadUpdateProgressChangedEventArgs e);

	public class DownloadUpdateProgressChangedEventArgs : ProgressChangedEventArgs
	{
		public DownloadUpdateProgressChangedEventArgs(int progressPercentage) : base(progressPercentage, null)
		{
		}
	}

	public class UpdateController : Component
	{
		private string mFile;
		private string mPackage;

		public UpdateController(IContainer container)
		{
			container.Add(this);
		}

		public Guid ApplicationId { get; set; }
		public bool BypassProxyOnLocal { get; set; }
		public string PublicKeyToken { get; set; }
		public string UpdateLocation { get; set; }
		public Version Version { get; set; }

		public event CheckForUpdateCompletedEventHandler CheckForUpdateCompleted;
		public event DownloadUpdateProgressChangedEventHandler DownloadUpdateProgressChanged;
		public event AsyncCompletedEventHandler DownloadUpdateCompleted;

		// Reads "<UpdateLocation>/<ApplicationId>.txt", one "version file" a line, and keeps the file of
		// the newest version above Version.
		public void CheckForUpdateAsync()
		{
			WebClient client = new WebClient();
			client.DownloadStringCompleted += (sender, e) =>
			{
				mFile = e.Error != null ? null : e.Result.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)
					.Select(line => line.Trim().Split(' '))
					.Where(entry => new Version(entry[0]) > Version)
					.OrderBy(entry => new Version(entry[0]))
					.Select(entry => entry[1]).LastOrDefault();
				CheckForUpdateCompleted?.Invoke(this, new CheckForUpdateCompletedEventArgs(mFile != null, e.Error));
			};
			client.DownloadStringAsync(new Uri(UpdateLocation + "/" + ApplicationId + ".txt"));
		}

		public void DownloadUpdateAsync()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			mPackage = Path.Combine(folder, mFile);
			WebClient client = new WebClient();
			client.DownloadProgressChanged += (sender, e) => DownloadUpdateProgressChanged?.Invoke(this, new DownloadUpdateProgressChangedEventArgs(e.ProgressPercentage));
			client.DownloadFileCompleted += (sender, e) => DownloadUpdateCompleted?.Invoke(this, e);
			client.DownloadFileAsync(new Uri(UpdateLocation + "/" + mFile), mPackage);
		}

		// Runs each action of the downloaded package in order of full type name; when one throws, those
		// run so far are rolled back, newest first, and the rest are skipped.
		public void ApplyUpdate(ApplyUpdateOptions options, IDictionary sharedProperties)
		{
			UpdateContext context = new UpdateContext(sharedProperties);
			Stack<UpdateAction> run = new Stack<UpdateAction>();
			try
			{
				foreach (Type type in Assembly.LoadFrom(mPackage).GetTypes()
					.Where(t => t.IsSubclassOf(typeof(UpdateAction)) && !t.IsAbstract)
					.OrderBy(t => t.FullName, StringComparer.Ordinal))
				{
					run.Push((UpdateAction)Activator.CreateInstance(type));
					run.Peek().Execute(context);
				}
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(ex);
				foreach (UpdateAction action in run)
				{
					action.RollbackExecute(context);
				}
			}
			if ((options & ApplyUpdateOptions.AutoClose) != 0)
			{
				Application.Exit();
			}
		}
	}
}
