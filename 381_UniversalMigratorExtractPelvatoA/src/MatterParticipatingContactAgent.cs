/*
 * Extracts matter participating contact records from the Pelvato query and turns each into one
 * matter participant packet whose participant is typed as a contact, with the serialized input and
 * its view URL as source. When the include setting is enabled, the role id is resolved to a
 * display name by looking up the record's matter, then the configurations for its matter type id
 * and for the id returned by MatterTypeId_WithoutLocation, and matching configuration items on the
 * role id. When the setting is disabled, the record yields nothing. Missing keys fall back to
 * generated UUIDs.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Pelvato;
using UniversalMigrator.Common.Pelvato.Caching;
using UniversalMigrator.Connectivity.Pelvato;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Pelvato.Agents;

internal class MatterParticipatingContactAgent : Agent<MatterParticipatingContactJson, Include_Any>
{
    required public Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    required public MatterParticipatingContactApiQuery Cache { protected get; init; }
    required public MatterApiCache Matters { protected get; init; }
    required public MatterTypeConfigurationApiCache MatterTypeConfigs { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingContactJson Input, QueryExtractorInputContext InputContext)
    {
        // The id is computed before the include check, and a null key gets a fresh UUID, so
        // keyless records each get a distinct id.
        string Id = Input.Key ?? StringExtensions.GetUuid();
        if (Include_MatterParticipatingContact.IsEnabled())
        {
            string Role = Input.RoleId ?? StringExtensions.GetUuid();
            // If the matter is not in the cache, the role stays the raw RoleId (or its generated
            // UUID) and no name lookup is done.
            if (Matters.ById.TryGetValue(Input.MatterId, out MatterJson? Matter))
            {
                // Blank candidate type ids are dropped before the configuration lookup.
                List<string> MatterTypeIds = [.. new[] { Matter.MatterTypeId, MatterTypeId_WithoutLocation(Matter.MatterTypeId) }.WhereIsNotBlank()];

                List<string> Roles = [];
                foreach (string MatterTypeId in MatterTypeIds)
                {
                    if (MatterTypeConfigs.ById.TryGetValue(MatterTypeId, out MatterTypeConfigurationJson? MatterTypeConfig))
                    {
                        var MatchingRoles = MatterTypeConfig.Items.EmptyIfNull()
                                                                  .Where(x => x.Id == Role)
                                                                  .Select(x => x.Name!)
                                                                  .WhereIsNotBlank()
                                                                  .ToList();
                        // Only configuration item names that are not blank are collected.
                        Roles.Add(MatchingRoles);
                    }
                }

                // The raw role id goes after any configured names, so it remains a candidate when
                // no configuration item matches.
                Roles.Add(Role);
                Role = Roles.WhereIsNotBlank().Coalesce();
            }
            Frame<MatterParticipatingEntityPacket> Output = new Frame<MatterParticipatingEntityPacket>
            {
                Original =
                {
                    Id = Id,
                    Matter =
                    {
                        Id = Input.MatterId ?? StringExtensions.GetUuid(),
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = Input.EntityId ?? StringExtensions.GetUuid(),
                        Role = Role,
                    },
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            }.Create();
            yield return Output;
        }
    }

    protected override IAsyncEnumerable<MatterParticipatingContactJson> GetItemsAsync(CancellationToken Token)
    {
        // The injected query is itself the item stream and is returned unchanged.
        return Cache;
    }
}
