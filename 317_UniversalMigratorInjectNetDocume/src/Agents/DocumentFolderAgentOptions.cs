/*
 * Options for the document-folder agent, built from the engine options and the resolved cabinet.
 * The agent is enabled only if the base options enable it and the Include_DocumentFolder flag is
 * on.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;

namespace UniversalMigrator.Inject.NetDocuments.Agents;
internal record DocumentFolderAgentOptions
	: DocumentContentAgentOptions 
{
	public DocumentFolderAgentOptions() : base() { }
	public DocumentFolderAgentOptions(
		MigrationEngineOptions Options,
		ScopeResolverAgentResults ResolvedCabinet
	) : base(Options, ResolvedCabinet) 
	{
		// When no dedicated thread count is set, the general web-request concurrency is used.
		Threads = Options.Include_DocumentFolder_Threads ?? AgentConcurrency.WebRequests;
		Enabled &= FlagOptions.IsEnabled(Options.Include_DocumentFolder);
	}
}
