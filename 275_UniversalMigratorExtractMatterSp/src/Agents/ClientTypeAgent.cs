using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MatterSphere.Legacy;
using UniversalMigrator.Storage;
using L = UniversalMigrator.Extract.MatterSphere.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Agents;

/// <summary>
/// Converts a `ClientType` from the legacy system into a `ContactCategoryPacket` that can be carved by any persistence carver.
/// </summary>
internal class ClientTypeAgent : Agent<L.ClientType, Include_Any>
{
    public required Include_ContactCategory Include_ContactCategory { protected get; init; }

    public required L.PicklistItemLookup_ByTypeByCodeByCulture Picklists { protected get; init; }

    /// <summary>
    /// Converts a `ClientType` from the legacy system into a contact category frame.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(L.ClientType Input, QueryExtractorInputContext InputContext)
    {
        // The Id comes from GetClientTypeId rather than Input.Id directly, so other records can
        // refer to this category by that same identifier.
        string ClientTypeID = AgentExtensions.GetClientTypeId(Input.Id);
        // Only the first picklist item matching the client type's reference code is used; with no
        // match, Picklist is null and the subject and description fall back to NotRecorded.
        var Picklist = Picklists.GetByIds(L.PicklistItemTypes.ClientType, Input.ReferenceCode).FirstOrDefault();

        // With contact categories disabled, or the flag left unset (false is the default), nothing
        // is yielded, so this client type produces no record.
        if (FlagOptions.IsEnabled(Include_ContactCategory, false))
        {
            yield return new Frame<ContactCategoryPacket>
                {
                    Original =
                        {
                            Id = ClientTypeID, // Always specify the original unique identifier as Id.
                            ReferenceCode = Input.ReferenceCode,
                            Subject = Picklist?.Subject ?? NotRecorded,
                            Description = Picklist?.Description ?? NotRecorded
                        }
                }.Create();
        }
    }
}
