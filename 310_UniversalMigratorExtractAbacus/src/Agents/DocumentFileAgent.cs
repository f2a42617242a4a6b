/*
 * Configures an agent over documents with file, latest-version, version-note and content-root
 * include options plus a document status cache, while its conversion yields no packets for any
 * document.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Abacus.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal class DocumentFileAgent : Agent<Document, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
    public required Include_DocumentFileVersionNote Include_DocumentFileVersionNote { protected get; init; }
    public required Include_DocumentContent_RootPath Include_DocumentContent_RootPath { protected get; init; }
    public required DocumentStatusCache DocumentStatuses { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Document Input, QueryExtractorInputContext InputContext)
    {
        // yield break keeps the method an async iterator, so each document produces an empty
        // sequence.
        yield break;
    }
}
