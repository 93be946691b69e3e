/*
 * Each test builds a Form1 the way the program would and pumps its messages by hand, then reads
 * the lblInfo text or checks the install folder. The folder comes from a random XDG_DATA_HOME set
 * per test. Two tests call classes directly or start a copy of the built installer under mono.
 */
using DynamicCodeActions;
using Kjs.AppLife.Update.Engine.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace HelloWorldInstaller.Tests
{
	// Drives the installer as Program does; each test has an install folder of its own.
	public class InstallerTests
	{
		private readonly string mInstallDir;

		public InstallerTests()
		{
			// xUnit makes a new instance for each test, so each one gets a fresh random data
			// folder. The variable is process-wide, so the value seen is whichever constructor ran
			// last.
			string data = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
			mInstallDir = Path.Combine(data, "Hello World");
		}

		private static Form1 Start(params string[] args)
		{
			Form1 form = new Form1(args);
			form.Show();
			return form;
		}

		// Pumps the form's messages until done holds or the time runs out, and returns the status.
		private static string Status(Form1 form, Func<bool> done, int seconds = 20)
		{
			Stopwatch watch = Stopwatch.StartNew();
			// With done as () => false and 2 seconds, the loop waits the full time, so the label
			// must still show the message once any late callbacks have run.
			while (!done() && watch.Elapsed.TotalSeconds < seconds)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return form.Controls["lblInfo"].Text;
		}

		[Fact]
		public void InstallsTheApplication()
		{
			using (Form1 form = Start())
			{
				Assert.Equal("The application is ready to install.", Status(form, () => form.Controls["btnInstall"].Enabled));
				((Button)form.Controls["btnInstall"]).PerformClick();
				// The check comes right after PerformClick, so the click handler must have copied
				// the file before it returns.
				Assert.True(File.Exists(Path.Combine(mInstallDir, "HelloWorld.exe")));
			}
		}

		[Fact]
		public void FetchesNothingWhenAlreadyInstalled()
		{
			Directory.CreateDirectory(mInstallDir);
			using (Form1 form = Start())
			{
				Assert.Equal("The Hello World application is already installed.", Status(form, () => false, 2));
			}
		}

		[Fact]
		public void UninstallRemovesTheInstallFolder()
		{
			Directory.CreateDirectory(mInstallDir);
			File.WriteAllText(Path.Combine(mInstallDir, "HelloWorld.exe"), "");
			using (Form1 form = Start("/uninstall"))
			{
				Assert.Equal("Downloading uninstall...", Status(form, () => !Directory.Exists(mInstallDir)));
				Assert.False(Directory.Exists(mInstallDir));
			}
		}

		[Fact]
		public void UninstallStopsWhenNotInstalled()
		{
			using (Form1 form = Start("/uninstall"))
			{
				Assert.Equal("The Hello World application is not installed.", Status(form, () => false, 2));
			}
		}

		[Fact]
		public void ReportsAnUnreachableUpdateLocation()
		{
			IWebProxy proxy = WebRequest.DefaultWebProxy;
			// Nothing listens on port 1, so requests through this proxy fail; the finally block
			// puts the old proxy back for later tests.
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
			try
			{
				using (Form1 form = Start())
				{
					string error = "An error occured while looking for the application.";
					Assert.Equal(error, Status(form, () => form.Controls["lblInfo"].Text == error));
				}
			}
			finally
			{
				WebRequest.DefaultWebProxy = proxy;
			}
		}

		[Fact]
		public void DynamicAction2RemovesOnlyAnEmptyFolder()
		{
			UpdateContext context = new UpdateContext(new Hashtable { { "installDir", mInstallDir } });
			DynamicAction2 action = new DynamicAction2();
			Directory.CreateDirectory(mInstallDir);
			action.Execute(context);
			Assert.False(Directory.Exists(mInstallDir));

			action.RollbackExecute(context);
			// WriteAllText needs the folder, so this relies on RollbackExecute having recreated
			// it; the second Execute must then leave a non-empty folder alone.
			File.WriteAllText(Path.Combine(mInstallDir, "HelloWorld.exe"), "");
			action.Execute(context);
			Assert.True(File.Exists(Path.Combine(mInstallDir, "HelloWorld.exe")));
		}

		[Fact]
		public void StartsWithTheControllerFromItsOwnResource()
		{
			string built = AppDomain.CurrentDomain.BaseDirectory;
			string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
			// Every DLL except the controller is copied, so the copied installer has no controller
			// file beside it. Still running after five seconds means it started without one.
			foreach (string file in Directory.GetFiles(built, "*.dll").Where(f => !f.EndsWith("Kjs.AppLife.Update.Controller.dll")).Concat(new[] { Path.Combine(built, "HelloWorldInstaller.exe") }))
			{
				File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
			}
			using (Process installer = Process.Start("mono", Path.Combine(dir, "HelloWorldInstaller.exe")))
			{
				Thread.Sleep(5000);
				Assert.False(installer.HasExited);
				installer.Kill();
			}
		}
	}
}
