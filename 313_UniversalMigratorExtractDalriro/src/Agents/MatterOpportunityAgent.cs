/*
 * Turns one legacy opportunity record into up to four packets, each gated by its own include flag:
 * the matter, a link from the matter to the client party, a link to the owner as originator, and a
 * link from the office to the matter. All four use the id derived from the record's id, so each
 * link points at the matter built from the same record. The client and status caches are required
 * init-only inputs, read while converting. Packets are yielded lazily in that order.
 */
using System.Collections.Frozen;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.Dalriro.Agents;
using Input = MatterOpportunity;
using InputContext = QueryExtractorInputContext;
using IncludeFlags = Include_Any;
internal class MatterOpportunityAgent
    : Agent<Input, IncludeFlags>
{
    public required Include_Matter Include_Matter
    {
        protected get;
        init;
    }

    public required Include_MatterParticipatingContact Include_MatterParticipatingContact
    {
        protected get;
        init;
    }

    public required Include_MatterParticipatingUser Include_MatterParticipatingUser
    {
        protected get;
        init;
    }

    public required Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter
    {
        protected get;
        init;
    }

    public required ClientCache Clients
    {
        protected get;
        init;
    }

    public required MatterOpportunityStatusCache Statuses
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Input Input, InputContext InputContext)
    {
        // The four packets take this id (the owner's link adds the owner's id to it), so the
        // participant and office links point at the matter emitted from the same record.
        string targetId = GetMatterOpportunityId(Input.Id);

        if (FlagOptions.IsEnabled(Include_Matter))
        {
            // A status id missing from the status map gives null here rather than throwing.
            FrozenDictionary<long, MatterOpportunityStatus>? opportunityStatusById = Statuses.ById.ToFrozenDictionary();
            MatterOpportunityStatus? opportunityStatus = opportunityStatusById?.GetValueOrDefault(Input.Status_Id);

            string? opportunityStatusString = opportunityStatus?.OpportunityStatus;

            // Every matter from this agent is emitted as Pending, whatever the source status.
            PacketStatus status = PacketStatus.Pending;

            Frame<MatterPacket> yield = new();
            yield.Original.Status = status;
            yield.Original.Id = targetId;
            yield.Original.ReferenceCode = Input.ReferenceCode;
            yield.Original.Subject = Input.Name;
            yield.Original.Description = Input.Description;
            // The ! operators only silence nullability warnings, so these nested objects must
            // already exist on a new frame's Original, or the assignment throws.
            yield.Original.ClientContact!.Id = GetAccountId(Input.Account_Id);
            yield.Original.MatterStage!.Id = GetMatterOpportunityStageId(Input.Stage_Id);
            yield.Original.PracticeArea!.Id = GetPracticeAreaId(Input.Practice_Area_Id);
            // Timestamps are moved into the configured target time zone before storing.
            yield.Original.Created!.At = Input.Created_At.WithTimeZone(TargetTimeZone.Value);
            yield.Original.Updated!.At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value);

            yield return yield.Create();
        }

        if (FlagOptions.IsEnabled(Include_MatterParticipatingContact))
        {
            // The party comes from Client_Id through the client cache, not from Account_Id as used
            // for the matter's client contact, and may be null.
            string? contactId = GetPartyId(Clients, Input.Client_Id);

            Frame<MatterParticipatingEntityPacket> other = new();
            other.Original.Id = targetId;
            other.Original.Matter!.Id = targetId;
            other.Original.Participant!.Type = MigrationDbContextTables.ContactPacket;
            other.Original.Participant!.Id = contactId;

            yield return other.CreateIfValid();
        }

        if (FlagOptions.IsEnabled(Include_MatterParticipatingUser))
        {
            Frame<MatterParticipatingEntityPacket> other = new();
            // The owner link's id joins the matter id with the user id, so it differs from the
            // contact link, which reuses the bare matter id.
            other.Original.Id = Frame.AggregateId(targetId, GetUserId(Input.OpportunityOwner_Id));
            other.Original.Matter!.Id = targetId;
            other.Original.Participant!.Type = MigrationDbContextTables.UserPacket;
            other.Original.Participant!.Id = GetUserId(Input.OpportunityOwner_Id);
            other.Original.Participant!.Role = MatterUserRelationship.Originator.ToString();

            yield return other.CreateIfValid();
        }

        if (FlagOptions.IsEnabled(Include_OfficeParticipatingMatter))
        {
            Frame<OfficeParticipatingEntityPacket> other = new();
            other.Original.Id = targetId;
            other.Original.Office!.Id = GetOfficeId(Input.Office_Id);
            other.Original.Participant!.Type = MigrationDbContextTables.MatterPacket;
            other.Original.Participant!.Id = targetId;

            yield return other.CreateIfValid();
        }
    }
}
