/*
 * Defines the options for the DocumentLocator migration and the engine they start. Calling
 * InvokeAsync on the options creates a new MigrationEngine and streams its results. That engine
 * adds one custom phase, which runs the document-file agent.
 */
using System.Collections.Generic;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.DocumentLocator.Agents;

namespace UniversalMigrator.Extract.DocumentLocator
{
    public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
    {
        public bool Include_DocumentFile { get; init; } = default;

        public string Include_DocumentFile_CachePath { get; init; } = string.Empty;

        #nullable enable

        public override IAsyncEnumerable<object> InvokeAsync(Framework.ILogger Logger, System.Threading.CancellationToken Token)
        {
            return new MigrationEngine().InvokeAsync(this, Logger, Token);
        }
    }

    internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
    {
        protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(CreatePhase(InvokeAgent<DocumentFileAgent>()));
    }
}
