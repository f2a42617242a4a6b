/*
 * Emits one contact category packet for each code that the shared cache holds under the contact
 * record type. Each packet reuses the code's Id as both its id and its reference code.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeMatters.Agents;

class ContactCategoryAgent : Agent<Code, Include_ContactCategory>
{
    public required TypeToCodeCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Code Input, QueryExtractorInputContext InputContext)
    {
        Frame<ContactCategoryPacket>? Output_TextNote = new Frame<ContactCategoryPacket>()
        {
            Original =
            {
                Id = Input.Id,
                ReferenceCode = Input.Id,
                Subject = Input.Subject,
            },
        }.Create();

        yield return Output_TextNote;
    }

    protected override IAsyncEnumerable<Code> GetItemsAsync(CancellationToken Token)
    {
        // Items come from the in-memory cache bucket for contacts, wrapped as an async sequence.
        return Cache.ByIds[RecordTypes.Contact].ToAsyncEnumerable();
    }
}
