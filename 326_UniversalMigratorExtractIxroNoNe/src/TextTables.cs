// The text of these tables (the agent's log messages and the stand-in names it gives a missing
// category, contact or matter folder and the parts of a name made unique) is not in this
// repository: each constant gives its own name.

namespace FE.Resources
{
	internal static class Resources
	{
		public const string DocumentAgent_Downloading_File = nameof(DocumentAgent_Downloading_File);
		public const string DocumentAgent_Overwriting_File = nameof(DocumentAgent_Overwriting_File);
		public const string Macros_Iteration_IncludeProcessedItems = nameof(Macros_Iteration_IncludeProcessedItems);
		public const string Macros_Iteration_LoopingMigration = nameof(Macros_Iteration_LoopingMigration);
		public const string Macros_Iteration_Matter = nameof(Macros_Iteration_Matter);
		public const string Macros_Iteration_ResyncInitial_Forced_Automatic = nameof(Macros_Iteration_ResyncInitial_Forced_Automatic);
		public const string Macros_Iteration_ResyncInitial_Forced_ExtendedTime = nameof(Macros_Iteration_ResyncInitial_Forced_ExtendedTime);
		public const string Macros_Iteration_ResyncInitial_Forced_Requested = nameof(Macros_Iteration_ResyncInitial_Forced_Requested);
		public const string Macros_Iteration_SkipProcessedItems = nameof(Macros_Iteration_SkipProcessedItems);
		public const string Macros_Iteration_Waiting = nameof(Macros_Iteration_Waiting);
	}
}

namespace UniversalMigrator.Extract.IxroNo.NetDocuments.Agents
{
	internal static class Answer
	{
		public const string DataFilesName = nameof(DataFilesName);
	}

	internal static class Blank
	{
		public const string Name = nameof(Name);
	}

	internal static class AttributeIds
	{
		public const string SpotId = nameof(SpotId);
	}

	internal static class Macros
	{
		public const string Matter_Contact_NotSet = nameof(Matter_Contact_NotSet);
	}

	internal partial class DocumentFileAgent
	{
		private const string FileNameSuffix = nameof(FileNameSuffix);
		private const string FileNameSep = nameof(FileNameSep);
	}
}
