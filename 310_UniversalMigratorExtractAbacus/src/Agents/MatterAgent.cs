/*
 * Turns each cached Matter record into migration frames. Each record yields a MatterPacket
 * describing the matter, plus MatterParticipatingEntityPacket frames linking the matter to the
 * users named as its attorneys. GetItemsAsync supplies the records and ConvertItemAsync converts
 * each one, reading the user, group, client and practice-area caches. Each of the two outputs is
 * gated by its own include flag.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Abacus.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.Abacus.Agents;
internal class MatterAgent : Agent<Matter, Include_Any>
{
    public required Include_Matter Include_Matter { protected get; init; }
    
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
    
    public required MatterCache Cache { protected get; init; }
    
    public required UserCache Users { protected get; init; }
    
    public required UsersByGroupCache UsersByGroup { protected get; init; }
    
    public required ClientCache Clients { protected get; init; }
    
    public required PracticeAreaCache_ByReferenceCode PracticeAreas { protected get; init; }
    
    /// <summary>
    /// Yields the matter frame first and its participant frames after it. Both use the same
    /// aggregateId, so each participant points at the matter emitted with it.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
    {
        string aggregateId = Frame.AggregateId(Input.Id);
        // Attorney and Associate are resolved through ResolveUsers against both user caches.
        // Distinct runs before blank ids are dropped, so a user reached more than once is emitted
        // only once per role.
        var responsibleAttorneyIds = ResolveUsers(Input.Attorney, Users, UsersByGroup).Select(x => x.Id).Distinct().WhereIsNotBlank().ToList();
        var assistingAttorneyIds = ResolveUsers(Input.Associate, Users, UsersByGroup).Select(x => x.Id).Distinct().WhereIsNotBlank().ToList();
        // When the client lookup yields null, the matter points at the shared
        // ClientAgent.MultipleClientsDepricatedId contact rather than having no client.
        string response_contact_id = Clients.ByMatterId.TryGetValue(Input.Id) ?? ClientAgent.MultipleClientsDepricatedId;
        if (Include_Matter.IsEnabled())
        {
            // Starts from the raw practice-area value and swaps in the Id of the first matching
            // cached practice area; an unmatched value passes through unchanged.
            string practice_area = Input.Practice_Area;
            if (PracticeAreas.ByIds[Input.Practice_Area].FirstOrDefault() is { } practiceArea)
            {
                practice_area = practiceArea.Id;
            }
            
            // Status is Closed only when Closed_At has a value; every other matter is marked
            // Unknown.
            yield return new Frame<MatterPacket>
            {
                Original =
                {
                    Status = Input.Closed_At == null ? PacketStatus.Unknown : PacketStatus.Closed,
                    Id = aggregateId,
                    ReferenceCode = Input.Display_Number,
                    Description = Input.Description,
                    Date_Closed = Input.Closed_At,
                    Date_Opened = Input.Opened_At,
                    ClientContact = { Id = response_contact_id },
                    PracticeArea = { Id = practice_area },
                    Created = { At = Input.Created_At },
                },
            }.Create();
        }
        
        if (Include_MatterParticipatingUser.IsEnabled())
        {
            // Responsible attorneys are listed twice, so each of them is emitted both as
            // ResponsibleAttorney and as OriginatingAttorney.
            var participants = new List<(List<string> Ids, string Table)>
            {
                (responsibleAttorneyIds, CustomFieldDefinitionPacketNames.ResponsibleAttorney),
                (assistingAttorneyIds, CustomFieldDefinitionPacketNames.AssistingAttorney),
                (responsibleAttorneyIds, CustomFieldDefinitionPacketNames.OriginatingAttorney),
            };
            foreach (var (ids, role) in participants)
            {
                foreach (string id in ids)
                {
                    string participant_type = MigrationDbContextTables.UserPacket;
                    // The frame id combines matter id, user id and role, so one user in two roles
                    // gives two distinct frames, e.g. (M, U, ResponsibleAttorney) and (M, U,
                    // OriginatingAttorney).
                    yield return new Frame<MatterParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(aggregateId, id, role),
                            Matter = { Id = aggregateId },
                            Participant =
                            {
                                Type = participant_type,
                                Id = id,
                                Role = role,
                            },
                        },
                    }.CreateIfValid();
                }
            }
        }
    }
    
    /// <summary>
    /// Items are enumerated directly from MatterCache; Token is not passed on.
    /// </summary>
    protected override IAsyncEnumerable<Matter> GetItemsAsync(CancellationToken Token)
        => Cache;
}
