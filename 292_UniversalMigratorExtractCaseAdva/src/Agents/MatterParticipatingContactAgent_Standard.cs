/*
 * Turns each cached legacy matter participating contact record into matter participant frames, one
 * for each of twelve fixed role slots, when the matter participating contact include is enabled.
 * GetItemsAsync supplies the records straight from the cache, and ConvertItemAsync resolves each
 * slot's contact id and builds a frame tied to the record's matter.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.CaseAdvantage.Agents;

using QueryExtractors = Legacy;
using QueryEntities = Legacy;

    internal class MatterParticipatingContactAgent_Standard : Agent<QueryEntities.MatterParticipatingContact_Standard, Include_Any>
    {
        public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
        public required QueryExtractors.MatterParticipatingContactCache_Standard Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(QueryEntities.MatterParticipatingContact_Standard Input, QueryExtractorInputContext InputContext)
        {
            // When the include is disabled, the iterator ends without yielding anything, so the
            // record produces no output.
            if (Include_MatterParticipatingContact.IsEnabled())
            {
                // The client slot uses the client lookup, the next six use the company lookup, and
                // the last five use the person lookup; each tuple pairs a resolved contact id,
                // possibly null, with the role it fills.
                List<(string? ParticipantId, string Role)> participants =
                [
                    (GetContactId_Client(Input.ClientId), Roles.MatterParticipatingContactRoles.Client),
                    (GetContactId_Company(Input.EmployerId), Roles.MatterParticipatingContactRoles.Employer),
                    (GetContactId_Company(Input.UnionId), Roles.MatterParticipatingContactRoles.Union),
                    (GetContactId_Company(Input.InsuranceCompanyId), Roles.MatterParticipatingContactRoles.InsuranceCompany),
                    (GetContactId_Company(Input.OpposingFirmId), Roles.MatterParticipatingContactRoles.OpposingFirm),
                    (GetContactId_Company(Input.CaseManagementCompanyId), Roles.MatterParticipatingContactRoles.CaseManagementCompany),
                    (GetContactId_Company(Input.OriginatingFirmId), Roles.MatterParticipatingContactRoles.OriginatingFirm),
                    (GetContactId_Person(Input.UnionRepId), Roles.MatterParticipatingContactRoles.UnionRep),
                    (GetContactId_Person(Input.AdjusterId), Roles.MatterParticipatingContactRoles.Adjuster),
                    (GetContactId_Person(Input.OpposingAttorneyId), Roles.MatterParticipatingContactRoles.OpposingAttorney),
                    (GetContactId_Person(Input.CaseManagerId), Storage.CustomFieldDefinitionPacketNames.CaseManager),
                    (GetContactId_Person(Input.OriginatingAttorneyId), Roles.MatterParticipatingContactRoles.OriginatingAttorney),
                ];
                
                // Every slot yields a frame even when its source field resolved to no contact, so
                // each record produces twelve results.
                foreach ((string? ParticipantId, string Role) participant in participants)
                {
                    // The id combines the prefix, the record Id and the role, so the slots of one
                    // record get different ids; for example, record 42 gives one id for Client and
                    // another for Employer.
                    string eventId = Storage.Frame.AggregateId([
                        IdPrefixes.MatterParticipatingEntities,
                        $"{Input.Id}",
                        participant.Role
                    ]);

                    // A null participant id falls back to the unknown contact id, so the frame
                    // never carries a null contact reference.
                    var computedValue = new Storage.Frame<Storage.MatterParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id = eventId,
                            Matter = { Id = $"{Input.MatterId}" },
                            Participant =
                            {
                                Type = Storage.MigrationDbContextTables.ContactPacket,
                                Id = participant.ParticipantId ?? Storage.IAgent.UnknownContactId,
                                Role = participant.Role
                            }
                        }
                    }.CreateIfValid();
                    
                    yield return computedValue;
                }
            }
        }

        /// <summary>
        /// The cache itself is the item source, so records are enumerated in the cache's own order.
        /// </summary>
        protected override IAsyncEnumerable<QueryEntities.MatterParticipatingContact_Standard> GetItemsAsync(CancellationToken Token) => Cache;
    }
