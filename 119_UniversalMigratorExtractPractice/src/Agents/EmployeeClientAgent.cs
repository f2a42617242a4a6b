/*
 * Turns each legacy employee-to-client association row into at most one contact-related-entity
 * packet, which links a client contact as parent to an employee user as child. The client id is
 * looked up in the injected client cache and the role labels in the association-type cache, and
 * nothing is emitted unless the contact-related-user include switch reports enabled.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

internal class EmployeeClientAgent : Agent<EmployeeClient, Include_Any>
{
    /// <summary>
    /// Switch that decides whether this agent yields anything at all; the ids below are computed
    /// before it is checked.
    /// </summary>
    public required Include_ContactRelatedUser Include_ContactRelatedUser { protected get; init; }
    public required AssociationTypeCache AssociationTypes { protected get; init; }
    public required ClientCache Clients { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        EmployeeClient Input,
        QueryExtractorInputContext InputContext
    )
    {
        var Id = Frame.PrefixId(Keys.ContactRelatedEntity, Input.Id);
        // A client id missing from the cache makes the null-conditional pass null into GetEntityId
        // rather than throwing here.
        var ClientId = GetEntityId(Clients.ById.TryGetValue(Input.ClientId)?.EntityId);
        var ClientType = MigrationDbContextTables.ContactPacket;
        var EmployeeId = GetEmployeeId(Input.EmployeeId);
        var EmployeeUserType = MigrationDbContextTables.UserPacket;
        // When this check fails the iterator ends without yielding, so the row produces no output.
        if (Include_ContactRelatedUser.IsEnabled(false))
        {
            var AssociationType = AssociationTypes.ById.TryGetValue(Input.AssociationTypeId);
            // The client side takes the association type's reverse name and the employee side
            // takes its forward name. An unknown type id or a blank name is filtered out before
            // Coalesce picks the role.
            var ClientRole = new[] { AssociationType?.ReverseName }.WhereIsNotBlank().Coalesce();
            var EmployeeRole = new[] { AssociationType?.ForwardName }.WhereIsNotBlank().Coalesce();
            // Both timestamps are shifted into the target time zone, and the creating and updating
            // user names are resolved to user ids for the audit fields.
            var @out = new Frame<ContactRelatedEntityPacket>
            {
                Original =
                {
                    Id=Id,
                    Parent =
                    {
                        Type = ClientType,
                        Id = ClientId,
                        Role = ClientRole
                    },
                    Child =
                    {
                        Type=EmployeeUserType,
                        Id=EmployeeId,
                        Role = EmployeeRole
                    },
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Created_By_UserName)),
                    },
                    Updated =
                    {
                        At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Updated_By_UserName)),
                    },
                }
            }.Create();
            yield return @out;
        }
    }
}
