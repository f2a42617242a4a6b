/*
 * Turns each opposing party record into at most two matter participant packets, one for the party
 * and one for its counsel, both tied to the record's matter. A side produces a packet only when
 * its type maps to the contact table. Other sides are skipped. The role is folded into each packet
 * id, so the two sides of one record stay distinct.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex.Agents;
internal class OpposingPartyAgent : QueryAgent<OpposingPartyJson, Include_Any>
{
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(OpposingPartyJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        string Id = Input.Id ?? "";
        string Matter_Id = Input.Matter_Id ?? "";

        // With this include disabled, the record yields nothing.
        if (Include_MatterParticipatingContact.IsEnabled())
        {
            (string Role, string? Id, string? Type)[] Candidates =
            [
                (CustomFieldDefinitionPacketNames.OpposingParty, Input.Party_Id, Input.Party_Type),
                (CustomFieldDefinitionPacketNames.OpposingAttorney, Input.Counsel_Id, Input.Counsel_Type),
            ];

            // Each role is checked on its own, so one record can yield zero, one or two packets.
            foreach ((string Role, string? Id, string? Type) Candidate in Candidates)
            {
                // The source type name is mapped to a storage table, and only contact sides are
                // emitted.
                string? Table = GetTableType(Candidate.Type);

                if (Table == MigrationDbContextTables.ContactPacket)
                {
                    // The record id and the role are combined, so the party and the attorney of
                    // the same record get different ids.
                    Frame<MatterParticipatingEntityPacket> Result = new()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(Id, Candidate.Role),
                            Matter = { Id = Matter_Id },
                            Participant =
                            {
                                Type = Table,
                                Id = Candidate.Id ?? "",
                                Role = Candidate.Role,
                            },
                        }
                    };

                    // Both packets from one record carry the same serialized record and view url
                    // as their source.
                    Result.Source.Content = Serialize(Input);
                    Result.Source.View_Url = GetViewUrl(Input);
                    yield return Result.WithMeta(Input).CreateIfValid();
                }
            }
        }
    }
}
