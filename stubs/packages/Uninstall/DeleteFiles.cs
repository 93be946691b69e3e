// Stand-in for the uninstall package's first action, served by the stand-in update server: it empties
// the install folder so that DynamicAction2, which the engine runs next, can remove it.
using Kjs.AppLife.Update.Engine.Core;
using System.IO;

namespace DynamicCodeActions
{
	public class DeleteFiles : UpdateAction
	{
		public override void Execute(UpdateContext context)
		{
			foreach (string file in Directory.GetFiles(context.SharedProperties["installDir"].ToString()))
			{
				File.Delete(file);
			}
		}

		public override void RollbackExecute(UpdateContext context)
		{
		}
	}
}
