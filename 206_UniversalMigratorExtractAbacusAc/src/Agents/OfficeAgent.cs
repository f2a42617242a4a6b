/*
 * Turns each legacy office record into an office packet with a derived office id and its
 * description, and emits it only while the office include switch is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AbacusAccounting.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AbacusAccounting.Agents;

internal class OfficeAgent : Agent<Office, Include_Any>
{
    public required Include_Office Include_Office { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Office Input, QueryExtractorInputContext InputContext)
    {
        var Id = GetOfficeId(Input.Id);

        // With the switch off, the iterator ends without yielding anything for this office.
        if (Include_Office.IsEnabled())
        {
            yield return new OfficePacket
                {
                    Id = Id,
                    Description = Input.Description
                }
                .Create();
        }
    }
}
