// Not in the repository: the settings of the communication-to-document transform, written from what
// its conversion agent takes: the two output formats and which records are written where.
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Transform.Communication_To_DocumentFile;

public record MigrationEngineOptions : MigrationEngineOptionsBase
{
	public Include_OutputFormat_Eml Include_OutputFormat_Eml { get; init; }

	public Include_OutputFormat_Msg Include_OutputFormat_Msg { get; init; }

	public Include_DocumentFile Include_DocumentFile { get; init; }

	public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { get; init; }

	public Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { get; init; }

	public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }

	public override IAsyncEnumerable<object> InvokeAsync(Framework.ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
