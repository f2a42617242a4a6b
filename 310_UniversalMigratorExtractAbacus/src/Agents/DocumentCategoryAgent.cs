/*
 * Emits one document category packet per law code, copying its id, reference code and subject, but
 * only while the category include option is enabled. The law codes come from the injected document
 * type cache, not from a query.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Abacus.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal class DocumentCategoryAgent : Agent<LawCode, Include_DocumentCategory>
{
    public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }
    public required DocumentTypeCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(LawCode Input, QueryExtractorInputContext InputContext)
    {
        // Law codes without an id get a generated one, which becomes the category id.
        string Id = Input.Id ?? IdGen.Generate();

        if (Include_DocumentCategory.IsEnabled())
            yield return
                new Frame<DocumentCategoryPacket>
                    {
                        Original =
                        {
                            Id = Id,
                            ReferenceCode = Input.ReferenceCode,
                            Subject = Input.Subject,
                        },
                    }
                        .Create();
    }

    protected override IAsyncEnumerable<LawCode> GetItemsAsync(CancellationToken Token) =>
        Cache;
}
