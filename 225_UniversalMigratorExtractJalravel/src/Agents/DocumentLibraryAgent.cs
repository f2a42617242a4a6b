/*
 * Turns each legacy document library into at most one matter frame, emitted only when the
 * Include_Matter flag is enabled, with the library's name as its subject.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Jalravel.Agents;

internal class DocumentLibraryAgent : Agent<DocumentLibrary, Include_Any>
{
    public required Include_Matter Include_Matter { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentLibrary Input, QueryExtractorInputContext InputContext)
    {
        // The matter's id is built from the library id by AgentExtensions.GetDocumentLibraryId.
        var CompositeId = AgentExtensions.GetDocumentLibraryId(Input.Id);
        if (FlagOptions.IsEnabled(Include_Matter, false))
        {
            var Matter = new Frame<MatterPacket>
            {
                Original =
                {
                    Id = CompositeId,
                    Subject = Input.Name,
                    ClientContact =
                    {
                        Id = VirtualRecords.Contact.Internal.Id
                    }
                }
            };
            // When the flag is off nothing is yielded, so the stream for that library is empty.
            yield return Matter.Create();
        }
    }
}
