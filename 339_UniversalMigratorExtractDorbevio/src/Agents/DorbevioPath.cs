/*
 * Immutable record that locates a document folder by id, optionally with its archive and matter,
 * and holds the folder chain both as an absolute and a relative path.
 */
using System.Collections.Immutable;
using UniversalMigrator.Extract.Dorbevio.Legacy;

namespace UniversalMigrator.Extract.Dorbevio.Agents
{
	internal record DorbevioPath : DisplayRecord
	{
		public long FolderId { get; init; } = 0;
		public Legacy.Archive? Archive { get; init; } = null;
		public Legacy.Matter? Matter { get; init; } = null;
		public ImmutableArray<Legacy.DocumentFolder> AbsolutePath { get; init; } = [];
		public ImmutableArray<Legacy.DocumentFolder> RelativePath { get; init; } = [];

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// The debugger display adds only the folder id to whatever the base record shows.
			return base.GetDebuggerDisplayBuilder(Builder)
				.Id.Add(FolderId);
		}
	}
}
