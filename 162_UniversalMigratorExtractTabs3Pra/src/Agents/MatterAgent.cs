/*
 * Turns each Matter record from the matter cache into a stream of migration frames. Each record
 * yields, in order, a matter packet, four note packets, six participating-entity packets and eight
 * custom field value packets. Each group is gated by its own Include switch. Contact, user and
 * location caches map source keys to target ids. Every child packet takes the matter's Id string
 * as its parent and builds its own id from it, so children of one matter share that key.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Tabs3PracticeMaster.Caching;
using UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Storage.CustomFieldDefinitionPacketNames;
using static UniversalMigrator.Storage.Frame;
using static UniversalMigrator.Storage.MigrationDbContextTables;

namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Agents
{
    /// <summary>
    /// Dependencies are required and init-only, so each must be set when the agent is constructed;
    /// their getters are protected, so only this type and subclasses read them.
    /// </summary>
    internal class MatterAgent : Agent<Matter, Include_Any>
    {
        /// <summary>
        /// Each Include switch enables or suppresses one group of packets in ConvertItemAsync;
        /// turning one off drops only that group.
        /// </summary>
        public required Include_Matter Include_Matter { protected get; init; }
        public required Include_MatterNote Include_MatterNote { protected get; init; }
        public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
        public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
        public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

        /// <summary>
        /// The matter cache is also the item source that GetItemsAsync returns.
        /// </summary>
        public required MatterCache Cache { protected get; init; }
        /// <summary>
        /// The three lookup caches are indexed by source key through ByIds, and only the first
        /// match is used.
        /// </summary>
        public required ContactCache_ByRpKey Contacts { protected get; init; }
        public required UserCache_ByEmpl Users { protected get; init; }
        public required LocationCache_ByReferenceCode Locations { protected get; init; }
        protected override async IAsyncEnumerable<object?> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
        {
            // The interpolated matter Id is the parent key reused by every child packet below.
            var Id = $"{Input.Id}";
            // Kept as the table name passed to PolymorphicIds.From, so notes and custom field
            // values point back to a matter.
            var MatterTable = MigrationDbContextTables.MatterPacket;
            if (Include_Matter.IsEnabled())
            {
                // When no contact matches, FirstOrDefault gives null, ?. keeps it null, and the
                // interpolation turns that into an empty string rather than throwing.
                var Client = $"{Contacts.ByIds[Input.Client_RpKey].FirstOrDefault()?.Id}";
                yield return new Frame<MatterPacket>
                {
                    Original =
                    {
                        Status = Input.Status ? PacketStatus.Active : PacketStatus.Void,
                        Id = Id,
                        ReferenceCode = Input.ReferenceCode,
                        Description = Input.Description,
                        Date_Closed = Input.Date_Close?.WithTimeZone(TargetTimeZone.Value),
                        Date_Opened = Input.Date_Open.WithTimeZone(TargetTimeZone.Value),
                        ClientContact = { Id = Client },
                    }
                }.Create();
            }
            // Each of the four text columns becomes its own note, yielded through CreateIfValid
            // rather than Create.
            if (Include_MatterNote.IsEnabled())
            {
                // The column name is also the note id suffix, so matter 42's comment gets
                // AggregateId("42", NoteColumns.Comment), unique per matter and column.
                var args = new (string Column, string Note)[] {
                    new(NoteColumns.Comment, Input.Comment),
                    new(NoteColumns.Note_1, Input.Note_1),
                    new(NoteColumns.Note_2, Input.Note_2),
                    new(NoteColumns.Note_3, Input.Note_3),
                };
                foreach (var (Column, Note) in args)
                {
                    yield return new Frame<NotePacket>
                    {
                        Original =
                        {
                            Id = AggregateId(Id, Column),
                            Description = TextMember.FromText(Note),
                            Parent = PolymorphicIds.From(Id, MatterTable!),
                        }
                    }.CreateIfValid();
                }
            }
            // Each row carries its own Include flag. The three user rows share the user switch and
            // the three contact rows share the contact switch. The contact rows have no
            // percentage. All six lookups run even when both switches are off.
            var participantArgs = new (bool Include, string Participant, string Type, string Role, decimal? Percentage)[]
            {
                (
                    Include_MatterParticipatingUser.IsEnabled(),
                    $"{Users.ByIds[Input.Timekeeper_Primary].FirstOrDefault()?.Id}",
                    MigrationDbContextTables.UserPacket,
                    CustomFieldDefinitionPacketNames.ResponsibleAttorney,
                    Input.Timekeeper_Primary_Percent
                ),
                (
                    Include_MatterParticipatingUser.IsEnabled(),
                    $"{Users.ByIds[Input.Timekeeper_Secondary].FirstOrDefault()?.Id}",
                    MigrationDbContextTables.UserPacket,
                    CustomFieldDefinitionPacketNames.AssistingAttorney,
                    Input.Timekeeper_Secondary_Percent
                ),
                (
                    Include_MatterParticipatingUser.IsEnabled(),
                    $"{Users.ByIds[Input.Timekeeper_Originating].FirstOrDefault()?.Id}",
                    MigrationDbContextTables.UserPacket,
                    CustomFieldDefinitionPacketNames.OriginatingAttorney,
                    Input.Timekeeper_Originating_Percent
                ),
                (
                    Include_MatterParticipatingContact.IsEnabled(),
                    $"{Contacts.ByIds[Input.Contact].FirstOrDefault()?.Id}",
                    MigrationDbContextTables.ContactPacket,
                    OpponentCounsel.ToString(),
                    null
                ),
                (
                    Include_MatterParticipatingContact.IsEnabled(),
                    $"{Contacts.ByIds[Input.OpposingAttorney].FirstOrDefault()?.Id}",
                    MigrationDbContextTables.ContactPacket,
                    CustomFieldDefinitionPacketNames.OpposingAttorney,
                    null
                ),
                (
                    Include_MatterParticipatingContact.IsEnabled(),
                    $"{Contacts.ByIds[Input.Judge].FirstOrDefault()?.Id}",
                    MigrationDbContextTables.ContactPacket,
                    CustomFieldDefinitionPacketNames.Judge,
                    null
                ),
            };
            // The role doubles as the id suffix, so each matter gets at most one participant per
            // role.
            foreach (var (Include, Id2, Type, Role, Percentage) in participantArgs)
            {
                if (Include)
                {
                    yield return new Frame<MatterParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(Id, Role),
                            Percentage = Percentage,
                            Matter = { Id = Id },
                            Participant = { Type = Type, Id = Id2, Role = Role },
                        }
                    }.CreateIfValid();
                }
            }
            // Eight values are written, one per custom field definition name.
            if (Include_MatterCustomFieldValue.IsEnabled())
            {
                // FillingCounty is written twice, under the jurisdiction definition and the
                // filing-county definition. The statute date goes through OldIsNull and then
                // CustomFieldValuePacket.StringValue before being stored as text.
                var customFieldArgs = new (string Id, string Value)[] {
                    new(Court_Name, Input.Court ),
                    new(CustomFieldDefinitionPacketNames.Location, $"{Locations.ByIds[Input.Location].FirstOrDefault()?.Id}"),
                    new(Referral_Source, Input.ReferredBy),
                    new(Statute_Date, Storage.CustomFieldValuePacket.StringValue(Input.StatuteLimit.OldIsNull())),
                    new(CourtCase_Jurisdiction, Input.FillingCounty),

                    new(CustomField_FilingCounty, Input.FillingCounty),
                    new(CustomField_StateJurisdiction, Input.JurisdictionState),
                    new(CustomField_Verdict, Input.Verdict)
                };
                foreach (var (Id2, Value) in customFieldArgs)
                {
                    // The value id joins the matter table name, the matter Id and the definition
                    // name. The definition id leaves out the matter Id, so every matter points at
                    // the same shared definition.
                    yield return new Frame<CustomFieldValuePacket>
                    {
                        Original =
                        {
                            Id = AggregateId(MigrationDbContextTables.MatterPacket, Id, Id2),
                            Value = Value,
                            Parent = PolymorphicIds.From(Id, MatterTable!),
                            CustomFieldDefinition = { Id = AggregateId(MigrationDbContextTables.MatterPacket, Id2) },
                        }
                    }.CreateIfValid();
                }
            }
        }
        /// <summary>
        /// The cache itself is returned as the async sequence of matters to convert.
        /// </summary>
        protected override IAsyncEnumerable<Matter> GetItemsAsync(CancellationToken Token) => Cache;
    }
}
