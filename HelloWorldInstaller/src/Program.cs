using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Runtime.CompilerServices;

namespace HelloWorldInstaller
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
			
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Run(args);
		}

		// Kept from inlining, so that Form1 and the controller type of its field are loaded only once
		// the resolver above is registered.
		[MethodImpl(MethodImplOptions.NoInlining)]
		static void Run(string[] args)
		{
			Application.Run(new Form1(args));
		}

		static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			// The controller library is loaded from embedded bytes only when it is not beside the
			// executable.
			if (args.Name.StartsWith("Kjs.AppLife.Update.Controller", StringComparison.Ordinal))
			{
				string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				if (!System.IO.File.Exists(Path.Combine(dir, "Kjs.AppLife.Update.Controller.dll")))
				{
					using (Stream stream = typeof(Program).Assembly.GetManifestResourceStream("HelloWorldInstaller.Kjs.AppLife.Update.Controller.dll"))
					{
						using (var reader = new BinaryReader(stream))
						{
							// The stream length is cast to int, so the embedded library must stay
							// below 2 GB.
							return Assembly.Load(reader.ReadBytes((int)stream.Length));
						}
					}
				}
			}
			// Null lets the runtime report the load failure for every other assembly.
			return null;
		}
	}
}
