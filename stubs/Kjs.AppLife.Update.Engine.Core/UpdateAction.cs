// Stand-in for the update engine's core library, which no registry serves: the base type of the
// actions that an update package holds, and the context that the engine hands each of them.
using System.Collections;

namespace Kjs.AppLife.Update.Engine.Core
{
	public abstract class UpdateAction
	{
		public abstract void Execute(UpdateContext context);

		public abstract void RollbackExecute(UpdateContext context);
	}

	public class UpdateContext
	{
		public UpdateContext(IDictionary sharedProperties)
		{
			SharedProperties = sharedProperties;
		}

		// The table given to UpdateController.ApplyUpdate.
		public IDictionary SharedProperties { get; }
	}
}
