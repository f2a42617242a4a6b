// HubSpot
// https://developers.hubspot.com/docs/guides/api/crm/associations

namespace UniversalMigrator.Extract.HubSpot.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.HubSpot.Caching;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Extensions;

/// <summary>
/// Turns each cached person-to-company association into a relationship packet that has the company
/// as parent and the person as child.
/// </summary>
internal class PersonCompanyAgent : Agent<AssociationValueJson, Include_Any>
{
    public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }

    /// <summary>
    /// Returned directly by GetItemsAsync, so each item converted is one association value from
    /// this cache.
    /// </summary>
    public required PersonCompanyAssociationValueCache Cache { protected get; init; }

    /// <inheritdoc />
    protected override async IAsyncEnumerable<object> ConvertItemAsync(AssociationValueJson Input, QueryExtractorInputContext InputContext)
    {
        // The person is the source of the association and the company its target, as the cache
        // lists them; swapping these would invert parent and child.
        var personId = GetPersonId(Input.FromObjectId);
        var companyId = GetCompanyId(Input.ToObjectId);

        // The packet id combines the person id, the company id and the association definition id.
        // Two associations between the same pair that use different definitions therefore get
        // distinct ids. The definition id is null when no definition is attached.
        var id = Frame.AggregateId(personId, companyId, Input.AssociationDefinition?.Id);
        if (FlagOptions.IsEnabled(Include_ContactRelatedContact))
        {
            // The default kinds are the association label on the parent side, or the literal
            // "kindLeft" when there is no label, and the literal "kindRight" on the child side.
            // For example, a label "Manager" gives Parent.Kind "Manager" and Child.Kind
            // "kindRight".
            string kindLeft = Input.AssociationDefinition?.Label ?? nameof(kindLeft);
            string kindRight = nameof(kindRight);
            // Only a system-category association whose label is the primary label overrides both
            // defaults. In that case the company becomes the Employer and the person the Employee.
            if (Input.AssociationDefinition?.Category == AssociationDefinitionCategories.System)
            {
                if (Input.AssociationDefinition?.Label == AssociationDefinitionLabels.Primary)
                {
                    kindLeft = ContactRelatedEntityPacketKind.Employer;
                    kindRight = ContactRelatedEntityPacketKind.Employee;
                }
            }

            // Both ends point into the contact packet table, so company and person ids must match
            // the ids used by the agents that create those contact packets.
            var packet = new Frame<ContactRelatedEntityPacket>
                         {
                             Original =
                             {
                                 Id = id,
                                 Parent =
                                 {
                                     Type = MigrationDbContextTables.ContactPacket,
                                     Id = companyId,
                                     Kind = kindLeft
                                 },
                                 Child =
                                 {
                                     Type = MigrationDbContextTables.ContactPacket,
                                     Id = personId,
                                     Kind = kindRight
                                 }
                             }
                         }.CreateIfValid();
            yield return packet;
        }
    }

    /// <returns>
    ///     <inheritdoc />
    ///     <br />
    ///     <br />
    ///     Cached Objects:
    ///     <br />
    ///     - <see cref="Person" />
    ///     - <see cref="Company" />
    /// </returns>
    /// <inheritdoc />
    protected override IAsyncEnumerable<AssociationValueJson> GetItemsAsync(CancellationToken Token) { return Cache; }
}
