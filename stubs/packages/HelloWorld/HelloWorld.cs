// Stand-in for the Hello World application's install package, served by the stand-in update server:
// a placeholder program and the action that installs it.
using Kjs.AppLife.Update.Engine.Core;
using System;
using System.Diagnostics;
using System.IO;

namespace HelloWorld
{
	static class Program
	{
		static void Main()
		{
			Console.WriteLine("Hello World");
		}
	}

	public class InstallAction : UpdateAction
	{
		public override void Execute(UpdateContext context)
		{
			string exe = Path.Combine(Directory.CreateDirectory(context.SharedProperties["installDir"].ToString()).FullName, "HelloWorld.exe");
			File.Copy(GetType().Assembly.Location, exe);
			if ((string)context.SharedProperties["startApp"] == "True")
			{
				Process.Start(new ProcessStartInfo(exe) { UseShellExecute = false });
			}
		}

		public override void RollbackExecute(UpdateContext context)
		{
			Directory.Delete(context.SharedProperties["installDir"].ToString(), true);
		}
	}
}
