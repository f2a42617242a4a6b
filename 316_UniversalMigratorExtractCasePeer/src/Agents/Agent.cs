/*
 * Base class for the CasePeer extraction agents: it streams every row of TData from the legacy
 * database through ListAsync, and each subclass turns those rows into packets in ConvertItemAsync.
 * It also holds shared helpers. Some build prefixed IDs for participant contacts and insurance
 * records. Others build an insurance policy packet, plus the participant packets that link a
 * policy to its adjusters' contacts. LegacyDb and TargetTimeZone are required init properties, so
 * they are set when the agent is created.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeerDb.Agents;

abstract class Agent<TData, TOptions>(
    ) : QueryExtractorAgent<TData, TOptions, NoAgentArgs>()
    where TOptions :
    class
{
    public required LegacyDatabase LegacyDb { protected get; init; }
    public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

    protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) => LegacyDb.ListAsync<TData>(Token);

    /// <summary>
    /// Whether the given option is on (off when it is null); agents that import FlagOptions call it
    /// by its bare name, which the base agent's own IsEnabled would otherwise hide.
    /// </summary>
    protected static bool IsEnabled(IFlagOption Option, bool Default = false) => FlagOptions.IsEnabled(Option, Default);

    protected static string ContactCategory_Clerk { get; } = ContactCategory.Clerk;
    protected static string ContactCategory_Defendant { get; } = ContactCategory.Defendant;
    protected static string ContactCategory_ExpertWitness { get; } = ContactCategory.ExpertWitness;
    protected static string ContactCategory_Mediator { get; } = ContactCategory.Mediator;

    /// <summary>
    /// All four client contact IDs use the CaseParticipant prefix with the same row Id and differ
    /// only in the trailing part, so the spouse, emergency and point-of-contact entries stored on
    /// one participant row each get their own ID.
    /// </summary>
    protected static string GetClientContactId(long? Id) => Frame.PrefixId(Const.CaseParticipant, Id, Const.CaseParticipant);
    protected static string GetClientSpouseContactId(long? Id) => Frame.PrefixId(Const.CaseParticipant, Id, Const.Spouse);
    protected static string GetClientEmergencyContactId(long? Id) => Frame.PrefixId(Const.CaseParticipant, Id, Const.EmergencyContact);
    protected static string GetClientPocContactId(long? Id) => Frame.PrefixId(Const.CaseParticipant, Id, Const.PersonOfContact);

    /// <summary>
    /// Each insurance source has its own prefix, so one numeric Id from two different insurance
    /// tables gives two different prefixed IDs.
    /// </summary>
    protected static string GetIssuranceId(long? Id) => Frame.PrefixId(Const.ClientInsurance, Id);
    protected static string GetDefendantInsuranceId(long? Id) => Frame.PrefixId(Const.DefendantInsurance, Id);
    protected static string GetPlaintiffInsuranceId(long? Id) => Frame.PrefixId(Const.PlaintiffInsurance, Id);
    protected static string GetClientHealthInsuranceId(long? Id) => Frame.PrefixId(Const.ClientHealthInsurance, Id);

    /// <summary>
    /// Returns null rather than a packet when there is no insurance row, so callers must allow for
    /// a null frame.
    /// </summary>
    protected static Frame<InsurancePolicyPacket> GetInsurancePolicyPacket(string Id, Legacy.Insurance? Input)
    {
        if (Input is null) return null;

        return new Frame<InsurancePolicyPacket>
        {
            Original =
            {
                Id = Id,
                ReferenceCode = Input.Policy_Number,
                Subject = Input.Policy_Holder,
                Claim_ReferenceCode = Input.Claim_Number,
                Claim_Limits = new[] { Input.Policy_Limit, Input.Policy_Limit_Um }.WhereIsNotBlank().JoinSemicolon(),
            },
        }.Create();
    }
    /// <summary>
    /// Yields participant packets linking policy Id to its adjusters' contacts. Each of the six
    /// adjuster roles is looked up in the adjuster cache, and a role with no cached adjuster is
    /// skipped. Each adjuster that is found yields two packets, one for its company contact and one
    /// for its person contact, so one policy can yield up to 12 packets.
    /// </summary>
    protected static async IAsyncEnumerable<object> GetInsurancePolicyParticipatingEntitiesAsync(string Id, Legacy.Insurance? Input, Legacy.AdjusterCache Adjusters)
    {
        // Because of the null-conditional reads, every adjuster ID here is null when Input is
        // null.
        var adjusterRoleAndIdTuple = new[]
        {
            (Input?.AdjusterId, InsurancePolicyParticipatingEntityPacketRoles.Adjuster),
            (Input?.SupervisorAdjusterId, InsurancePolicyParticipatingEntityPacketRoles.SupervisorAdjuster),
            (Input?.MedpayAdjusterId, InsurancePolicyParticipatingEntityPacketRoles.MedpayAdjuster),
            (Input?.MedpaySupervisorAdjusterId, InsurancePolicyParticipatingEntityPacketRoles.MedpaySupervisorAdjuster),
            (Input?.PdAdjusterId, InsurancePolicyParticipatingEntityPacketRoles.PdAdjuster),
            (Input?.PdSupervisorAdjusterId, InsurancePolicyParticipatingEntityPacketRoles.PdSupervisorAdjuster),
        };
        foreach (var (adjusterId, adjusterRole) in adjusterRoleAndIdTuple)
        {
            // The null default makes a missing adjuster come back as null, which the next check
            // treats as "no adjuster for this role".
            var adjuster = Adjusters.ById.TryGetValue(adjusterId, null);
            if (adjuster is not null)
            {
                var values = new[]
                {
                    (Id: adjuster.CompanyContactId, Role: InsurancePolicyParticipatingEntityPacketRoles.CompanyContact),
                    (Id: adjuster.PersonContactId, Role: InsurancePolicyParticipatingEntityPacketRoles.PersonContact),
                };
                foreach (var (pocContactId, pocContactKind) in values)
                {
                    // The kind combines the role and the contact kind with a space, dropping blank
                    // parts, for example the Adjuster role with the CompanyContact kind.
                    var kind = new[] { adjusterRole, pocContactKind }.WhereIsNotBlank().JoinSpace();
                    var packet = new Frame<InsurancePolicyParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(Id, InsurancePolicyParticipatingEntityPacketRoles.PointOfContact, adjusterRole, pocContactKind),
                            InsurancePolicy =
                            {
                                Id = Id,
                            },
                            Participant =
                            {
                                Type = MigrationDbContextTables.ContactPacket,
                                Id = $"{pocContactId}",
                                Kind = kind,
                            },
                        },
                    }.CreateIfValid();

                    yield return packet;
                }
            }
        }
    }
}
