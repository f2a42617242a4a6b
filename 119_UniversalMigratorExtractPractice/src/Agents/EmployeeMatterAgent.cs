/*
 * Turns each legacy employee-to-matter association row into at most one
 * matter-participating-entity packet, in which the employee joins the matter as a user
 * participant. The participant role comes from the association-type cache, and output is produced
 * only when the matter-participating-user include switch reports enabled.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

internal class EmployeeMatterAgent : Agent<EmployeeMatter, Include_Any>
{
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
    public required AssociationTypeCache AssociationTypes { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        EmployeeMatter Input,
        QueryExtractorInputContext InputContext
    )
    {
        var Id = Frame.PrefixId(Keys.MatterParticipatingEntity, Input.Id);
        // The matter and employee ids are resolved before the include check, so this happens even
        // for rows that end up skipped.
        var MatterId = GetMatterId(Input.MatterId);
        var ParticipantId = GetEmployeeId(Input.EmployeeId);
        var ParticipantType = MigrationDbContextTables.UserPacket;
        // If this is not enabled the iterator finishes with nothing yielded for the row.
        if (Include_MatterParticipatingUser.IsEnabled(false))
        {
            var AssociationType = AssociationTypes.ById.TryGetValue(Input.AssociationTypeId);
            // Only the forward name is used here, because a single participant has one role. A
            // missing association type or a blank name is dropped before Coalesce.
            var Role = new[] { AssociationType?.ForwardName }.WhereIsNotBlank().Coalesce();
            // The matter side sets only the id, while the participant side carries its type, id
            // and role. The audit timestamps are converted to the target time zone.
            var @out = new Frame<MatterParticipatingEntityPacket>
            {
                Original =
                {
                    Id=Id,
                    Matter =
                    {
                        Id = MatterId,
                    },
                    Participant =
                    {
                        Type=ParticipantType,
                        Id=ParticipantId,
                        Role = Role,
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
