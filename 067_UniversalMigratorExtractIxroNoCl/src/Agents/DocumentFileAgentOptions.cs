// Not in the repository: written after the NetDocuments agent's options (326) from what
// DocumentFileAgent reads.
using System;
using UniversalMigrator.Extract.IxroNo;

namespace UniversalMigrator.Extract.IxroNo.Clio.Agents
{
	internal record DocumentFileAgentOptions : AgentOptions
	{
		/// <summary>
		/// Read through a delegate so the concurrency can change while the agent runs; defaults to
		/// one download at a time.
		/// </summary>
		public Func<int> Download_Concurrency { get; init; } = () => 1;
		public ExportEnumerableOptions<string> EnumeratorOptions { get; init; } = new();
		public bool Destination_Path_LinkCreatedAndModified { get; init; }
		public bool Destination_Path_PreviouslyProcessed_Skip { get; init; }
		public TimeSpan Destination_Path_PreviouslyProcessed_Skip_Delta { get; init; }
		public bool Destination_Path_Files_HumanNames { get; init; }
		public bool Destination_Path_Folders_HumanNames { get; init; }
		public bool Resync_Initial_Requested { get; init; }
		public bool Migration_Continuous { get; init; }
		public TimeSpan Migration_Continuous_Delay { get; init; }

		public DocumentFileAgentOptions() { }

		public DocumentFileAgentOptions(MigrationEngineOptions Options) : base(Options)
		{
			// The agent runs when either files or folders are included.
			Enabled = Options.FileOptions.Include || Options.FolderOptions.Include;

			Migration_Continuous = Options.Migration_Continuous;
			Migration_Continuous_Delay = Options.Migration_Continuous_Delay;
			Download_Concurrency = Options.Download_Concurrency ?? (() => 1);

			EnumeratorOptions = new ExportEnumerableOptions<string>
			{
				Destination_Path = Options.Destination_Path,
				FileOptions = Options.FileOptions,
				FolderOptions = Options.FolderOptions,
				Source_MatterIds = Options.Original_MatterIds,
				Source_MatterIds_Include_All = Options.Original_MatterIds_Include_All,
			};

			Resync_Initial_Requested = Options.Resync_Initial_Requested;
			Destination_Path_LinkCreatedAndModified = Options.Destination_Path_LinkCreatedAndModified;
			Destination_Path_PreviouslyProcessed_Skip = Options.Destination_Path_PreviouslyProcessed_Skip;
			Destination_Path_PreviouslyProcessed_Skip_Delta = Options.Destination_Path_PreviouslyProcessed_Skip_Delta;
			Destination_Path_Files_HumanNames = Options.Destination_Path_Files_HumanNames;
			Destination_Path_Folders_HumanNames = Options.Destination_Path_Folders_HumanNames;
		}
	}
}
