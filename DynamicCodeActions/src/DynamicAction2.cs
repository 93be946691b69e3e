/*
 * Deletes the directory named by the shared "installDir" property during an update and recreates
 * it on rollback.
 */
using Kjs.AppLife.Update.Engine.Core;
using System.IO;

namespace DynamicCodeActions
{
    public class DynamicAction2 : UpdateAction
    {
        public override void Execute(UpdateContext context)
        {
            // Only IOException is swallowed, so a non-empty directory stays in place and the
            // action still succeeds.
            try
            {
                Directory.Delete(context.SharedProperties["installDir"].ToString()); // throws an exception if the directory is not empty
            }
            catch (IOException)
            {
            }
        }

        public override void RollbackExecute(UpdateContext context)
        {
            Directory.CreateDirectory(context.SharedProperties["installDir"].ToString());
        }
    }
}
