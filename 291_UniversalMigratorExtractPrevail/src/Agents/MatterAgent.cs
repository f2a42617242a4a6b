/*
 * Turns each matter from the matter cache into a stream of packets: the matter itself, a note,
 * fixed custom field values and staff participants. Each group is produced only when its own
 * include flag is on, so turning one flag off drops only that group. GetItemsAsync hands the cache
 * to the base agent, and ConvertItemAsync runs for each matter it yields. Child packets refer back
 * to the matter through ids built from the matter id and the matter table name. The client contact
 * comes from a second cache that is keyed by matter id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Prevail.Legacy;

namespace UniversalMigrator.Extract.Prevail.Agents;

/// <summary>
/// Extracts Matter records from Prevail legacy data.
/// Maps to MatterPacket and related packets.
/// </summary>
internal class MatterAgent : Agent<Matter, Include_Any>
{
    /// <summary>
    /// Each include flag guards one yield block in ConvertItemAsync, and IsEnabled is called again
    /// for every matter.
    /// </summary>
    public required Include_Matter Include_Matter { protected get; init; }
    public required Include_MatterNote Include_MatterNote { protected get; init; }
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

    /// <summary>
    /// Cache is the source of matters for GetItemsAsync. Clients is indexed by matter id to get
    /// that matter's client contacts.
    /// </summary>
    public required MatterCache Cache { protected get; init; }
    public required MatterClientCache Clients { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        Matter Input,
        QueryExtractorInputContext InputContext)
    {
        string matterId = Input.Id;
        // The table name is part of every child id and serves as the parent type in polymorphic
        // references, so notes and custom values tie back to the matter through this pair.
        string matterTable = Storage.MigrationDbContextTables.MatterPacket;

        // ClientContact - first non-blank client contact ID from participating contacts
        if (Include_Matter.IsEnabled())
        {
            // The contact ids are taken in the order the cache returns them, so that order decides
            // which contact is picked.
            var clientContactId = Clients.ByIds[matterId]
                .Select(x => x.ContactId)
                .Coalesce();

            // Unlike the child frames below, this frame is finished with Create rather than
            // CreateIfValid. Active matters map to Enabled and all others to Disabled; a missing
            // closed or intake timestamp leaves that date null.
            yield return new Storage.Frame<Storage.MatterPacket>
            {
                Original =
                {
                    Status = Input.IsActive ? Storage.PacketStatus.Enabled : Storage.PacketStatus.Disabled,
                    Id = matterId,
                    ReferenceCode = Input.CaseNumber,
                    Subject = Input.Title,
                    Description = Input.Notes,
                    Date_Closed = Input.Closed_At?.ToDateTime(),
                    Date_Opened = Input.Intake_At?.ToDateTime(),
                    ClientContact = { Id = clientContactId },
                    MatterStage = { Id = Input.MatterStageId },
                    PracticeArea = { Id = Input.PracticeAreaId },
                }
            }
            .WithMeta(Input)
            .Create();
        }

        // Note - AdditionalInformation
        if (Include_MatterNote.IsEnabled())
        {
            // Each row here becomes one note whose id is keyed by its NoteFor value, so NoteFor
            // must differ between rows.
            var notes = new[]
            {
                (NoteFor: "additional", Subject: Name.Notes(), Description: Input.AdditionalInformation, Subject_IsBlankSkip: true, Description_IsBlankSkip: true),
            };

            foreach (var (noteFor, subject, description, subjectIsBlankSkip, descriptionIsBlankSkip) in notes)
            {
                // A note is dropped when any field flagged as blank-skip is blank. For example, an
                // empty AdditionalInformation with Description_IsBlankSkip true yields no note at
                // all.
                bool skipValid = true;

                if (subjectIsBlankSkip && subject.IsBlank())
                    skipValid = false;

                if (descriptionIsBlankSkip && description.IsBlank())
                    skipValid = false;

                if (!skipValid)
                    continue;

                yield return new Storage.Frame<Storage.NotePacket>
                {
                    Original =
                    {
                        Id = Storage.Frame.AggregateId(matterId, matterTable, noteFor),
                        Subject = subject,
                        Description = Storage.TextMember.FromText(description),
                        Parent = Storage.PolymorphicIds.From(matterId, matterTable),
                    }
                }
                .CreateIfValid();
            }
        }

        // CustomFieldValues
        if (Include_MatterCustomFieldValue.IsEnabled())
        {
            // Fixed legacy columns mapped to named definitions. Intake_At feeds both this value
            // and the matter's Date_Opened.
            var customFields = new[]
            {
                (Field: Storage.CustomFieldDefinitionPacketNames.Location, Value: Storage.CustomFieldValuePacket.StringValue(Input.Location)),
                (Field: Storage.CustomFieldDefinitionPacketNames.Incident_Date, Value: Storage.CustomFieldValuePacket.StringValue(Input.Incident_At)),
                (Field: Storage.CustomFieldDefinitionPacketNames.Statute_Date, Value: Storage.CustomFieldValuePacket.StringValue(Input.Sol_At)),
                (Field: Storage.CustomFieldDefinitionPacketNames.Intake_Date, Value: Storage.CustomFieldValuePacket.StringValue(Input.Intake_At)),
                (Field: Name.Onset_Date(), Value: Storage.CustomFieldValuePacket.StringValue(Input.Onset_At)),
            };

            foreach (var (field, value) in customFields)
            {
                // The value id includes the matter id, but the definition id is built from the
                // table and field alone, so every matter points at the same definition id for a
                // given field.
                yield return new Storage.Frame<Storage.CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Storage.Frame.AggregateId(matterId, matterTable, field),
                        Value = value,
                        Parent = Storage.PolymorphicIds.From(matterId, matterTable),
                        CustomFieldDefinition = { Id = Storage.Frame.AggregateId(matterTable, field) },
                    }
                }
                .CreateIfValid();
            }
        }

        // ParticipatingUser - Staff roles
        if (Include_MatterParticipatingUser.IsEnabled())
        {
            // Three staff slots, each emitted as a user participant with its role.
            var staffRoles = new[]
            {
                (UserId: Input.Attorney_UserId, Role: Storage.CustomFieldDefinitionPacketNames.ResponsibleAttorney),
                (UserId: Input.CaseManager_UserId, Role: Storage.CustomFieldDefinitionPacketNames.CaseManager),
                (UserId: Input.Hearing_UserId, Role: Name.Hearing()),
            };

            foreach (var (userId, role) in staffRoles)
            {
                // There is no blank check on userId, so an unassigned slot still reaches
                // CreateIfValid. The id pairs the matter id with the role, which gives each role
                // one id per matter.
                yield return new Storage.Frame<Storage.MatterParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Storage.Frame.AggregateId(matterId, role),
                        Matter = { Id = matterId },
                        Participant = 
                        { 
                            Type = Storage.MigrationDbContextTables.UserPacket,
                            Id = userId,
                            Role = role,
                        }
                    }
                }
                .CreateIfValid();
            }
        }
    }

    protected override IAsyncEnumerable<Matter> GetItemsAsync(CancellationToken Token)
    {
        // The cache itself is the item stream, so it must implement IAsyncEnumerable<Matter>; the
        // token is not passed on.
        return Cache;
    }
}
