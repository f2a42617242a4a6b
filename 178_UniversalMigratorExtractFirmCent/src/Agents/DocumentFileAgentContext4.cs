/*
 * Holds per-file document agent state: the base context built from an API client, plus the folder
 * path to the file.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Document;
using FolderContent = UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;

namespace UniversalMigrator.Extract.FirmCentral.Agents
{
	internal record DocumentFileAgentContext4
		: DocumentAgentContext4
	{
		public DocumentFileAgentContext4(ApiClient ApiClient) : base(ApiClient) { }


		/// <summary>
		/// Both path members are required, so every construction must set them in an initializer.
		/// </summary>
		public required ImmutableArray<FolderContent.ContentJson> Path { get; init; }
		public required ImmutableArray<string> PathNames { get; init; }
	}
}
