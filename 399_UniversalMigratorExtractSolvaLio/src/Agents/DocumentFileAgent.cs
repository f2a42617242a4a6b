/*
 * Defines an agent for legacy document file records whose conversion yields no packets, whatever
 * include flags are set.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Data.Abstractions.Profile;
using UniversalMigrator.Extract.SolvaLio.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.SolvaLio.Agents;

internal class DocumentFileAgent : Agent<DocumentFile, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UniversalMigrator.Extract.SolvaLio.Legacy.DocumentFile Input, QueryExtractorInputContext InputContext)
    {
        // yield break makes this an async iterator that completes at once, so each document file
        // produces an empty stream.
        yield break;
    }
}
