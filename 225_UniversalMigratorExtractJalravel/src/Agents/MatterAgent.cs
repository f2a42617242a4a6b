/*
 * Turns one legacy matter record into migration packets: a matter packet, then one custom field
 * value packet for each of four legacy fields, with each group gated by its own include switch.
 * Both groups use the same matter id derived from the input id. The custom field packets point
 * back to the matter through a parent id built from that matter id and the matter packet table
 * name. The method is an async iterator, so packets are yielded one at a time as they are built.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    internal class MatterAgent : Agent<Legacy.Matter, Include_Any>
    {
        /// <summary>
        /// These include switches are checked separately, so custom field values can be produced
        /// even when the matter packet itself is turned off.
        /// </summary>
        public required Include_Matter Include_Matter { protected get; init; }
        public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
        public required ClientToEntityLookup Clients { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.Matter Input, QueryExtractorInputContext InputContext)
        {
            // Computed before either block because the matter packet id, the custom field packet
            // ids and their parent reference all depend on it.
            var matterId = AgentExtensions.GetMatterId(Input.Id);
            var matterPacketTypeName = MigrationDbContextTables.MatterPacket;
            if (Include_Matter.IsEnabled())
            {
                var entityId = AgentExtensions.GetEntityIdFromClientId(Input.ClientId, Clients);

                // Note: Jalravel matters can be present in three "containers": Matters, Inactive Matters and Deleted Matters. In addition, a matter
                // can be flagged as Active or Inactive.

                var status = Input.IsActive ? PacketStatus.Open : PacketStatus.Closed;

                // Deleted takes priority over the active flag, so a matter that is both active and
                // deleted ends up Deleted rather than Open.
                if (Input.IsDeleted)
                {
                    status = PacketStatus.Deleted;
                }

                var matterReferenceCode = Input.ReferenceCode;
                var matterSubject = Input.Subject;

                // Note: Jalravel matter numbers aren't stored in a separate field, they prefix the subject in the format "matternumber - subject"
                // so we need to check for the matter number and remove it if it is present.

                var matterReferenceCodeWithSeparator = matterReferenceCode + Translate.Text(" - ");
                // For example, reference code "1001" and subject "1001 - Smith v Jones" give
                // "Smith v Jones"; a subject without that exact prefix is kept unchanged.
                if (matterSubject.AsText().StartsWith(matterReferenceCodeWithSeparator))
                {
                    matterSubject = matterSubject.Substring(matterReferenceCodeWithSeparator.Length).Trim();
                }

                var practiceAreaId = AgentExtensions.GetPracticeAreaId(Input.Category, Input.Instance);

                yield return new Frame<MatterPacket>
                {
                    Original =
                    {
                        Status = status,
                        Id = matterId,
                        ReferenceCode = matterReferenceCode,
                        Subject = matterSubject,
                        Date_Opened = Input.Date.WithTimeZone(await TargetTimeZone),
                        ClientContact = { Id = entityId },
                        PracticeArea = { Id = practiceAreaId },
                        Created = { At = Input.Created_At },
                        Updated = { At = Input.Updated_At }
                    }
                }.Create();
            }
            // Category and Instance feed both the practice area id above and two of these values.
            if (Include_MatterCustomFieldValue.IsEnabled())
            {
                (string FieldName, string CustomFieldValue)[] customFieldValues =
                [
                    (Translate.Text("Jalravel Category"), CustomFieldValuePacket.StringValue(Input.Category)),
                    (Translate.Text("Jalravel Practice Group"), CustomFieldValuePacket.StringValue(Input.Instance)),
                    (Translate.Text("Jalravel Storage"), CustomFieldValuePacket.StringValue(Input.Storage)),
                    (Translate.Text("Court"), AgentExtensions.GetCourtId(Input.CourtId))
                ];

                foreach (var (FieldName, CustomFieldValue) in customFieldValues)
                {
                    // Combines the matter id and field name, so each matter gets a separate packet
                    // id for each field.
                    var customFieldValuePacketId = Frame.AggregateId(matterId, FieldName);

                    // The definition id uses only the table name and field name, so every matter's
                    // value for a given field refers to the same definition.
                    yield return new Frame<CustomFieldValuePacket>
                    {
                        Original =
                        {
                            Id = customFieldValuePacketId,
                            Value = CustomFieldValue,
                            Parent = PolymorphicIds.From(matterId, matterPacketTypeName),
                            CustomFieldDefinition =
                            {
                                Id = Frame.AggregateId(MigrationDbContextTables.MatterPacket, FieldName)
                            }
                        }
                    }.CreateIfValid(); // Note: CreateIfValid will ignore Frames that do not have a value
                }
            }
        }
    }
}
