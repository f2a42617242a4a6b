/*
 * Holds a directory entry's title and active flag, and shows both in the debugger.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik
{
	public record MiniDirectoryEntryJson : JsonRecord<string>
	{
		public bool Active { get; init; }
		public string Title { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// Active sets the enabled status shown after the title.
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Title).Status.IsEnabled(Active);
		}
	}
}
