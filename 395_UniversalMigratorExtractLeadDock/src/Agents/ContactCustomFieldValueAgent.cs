/*
 * Expands each contact from the contact query into three kinds of packets. It emits one
 * CustomFieldValuePacket per custom field the contact carries, a fixed set of value packets for
 * built-in contact attributes, and one TagRelatedEntityPacket per distinct tag. Each group is
 * gated by an include switch. Every packet names the contact as its parent or related entity
 * through the contact id and the contact packet table name. Packet ids come from Frame.AggregateId
 * over the contact and the definition or tag id.
 */
namespace UniversalMigrator.Extract.LeadDocket.Agents;

internal class ContactCustomFieldValueAgent
    : Agent<ContactJson, Include_Any>
{
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

    public required Include_TagRelatedContact Include_TagRelatedContact { protected get; init; }

    public required ContactApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        ContactJson Group,
        QueryExtractorInputContext InputContext,
        AgentContext Context)
    {
        string ContactId = GetContactId(Group.Id);
        // The table name is paired with ContactId so the polymorphic parent reference resolves to
        // a contact packet.
        string ContactOriginality = MigrationDbContextTables.ContactPacket;

        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            // EmptyIfNull makes a contact without custom fields yield nothing here instead of
            // failing.
            foreach (ContactCustomFieldValueJson Input in Group.CustomFields.EmptyIfNull())
            {
                string ContactCustomFieldDefinitionId =
                    GetContactCustomFieldDefinitionId(Input.CustomFieldId);

                // The first part of this id is the raw Group.Id, not the derived ContactId that
                // the later blocks use.
                string CustomFieldValueId =
                    Frame.AggregateId($"{Group.Id}", ContactCustomFieldDefinitionId);

                var result = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = CustomFieldValueId,
                        Value = Input.Value ?? String.Empty,
                        Parent = PolymorphicIds.From(ContactId, ContactOriginality),
                        CustomFieldDefinition =
                        {
                            Id = ContactCustomFieldDefinitionId,
                        }
                    },
                    Source =
                    {
                        Content = SerializeToString(Input),
                        View_Url = GetViewUrl(Input)
                    }
                };

                yield return result.Create();
            }
        }

        // The built-in attributes share the custom-field value switch rather than having a switch
        // of their own.
        if (Include_ContactCustomFieldValue.IsEnabled())
        {
            (string ContactCustomFieldDefinitionCode, string? Input)[] Inputs =
            [
                new(
                    CustomFieldDefinitionPacketNames.Birth_Date,
                    CustomFieldValuePacket.StringValue(Group.BirthDate)),
                new(
                    CustomFieldDefinitionPacketNames.Death_IsDeceased,
                    CustomFieldValuePacket.StringValue(Group.Deceased)),
                new(
                    CustomFieldDefinitionPacketNames.Tallerel_Id,
                    CustomFieldValuePacket.StringValue(Group.Code)),
                new(
                    CustomFieldDefinitionPacketNames.Gender,
                    GetGenderId(Group.Gender)),
                new(
                    CustomFieldDefinitionPacketNames.Language_Native,
                    CustomFieldValuePacket.StringValue(Group.Language)),
            ];

            foreach ((string ContactCustomFieldDefinitionCode,
                string? Input) input in Inputs)
            {
                // These definitions are keyed by the contact table name plus a fixed code, not by
                // a source field id, so every contact's birth date, for example, shares one
                // definition id.
                string ContactCustomFieldDefinitionId =
                    GetStaticCustomFieldDefinitionId(ContactOriginality, input.ContactCustomFieldDefinitionCode);
                string CustomFieldValueId =
                    Frame.AggregateId(ContactId, ContactCustomFieldDefinitionId);

                var result = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = CustomFieldValueId,
                        Value = input.Input,
                        Parent = PolymorphicIds.From(ContactId, ContactOriginality),
                        CustomFieldDefinition =
                        {
                            Id = ContactCustomFieldDefinitionId,
                        }
                    },
                };

                // CreateIfValid replaces Create here, and no source content or view URL is
                // attached, since the values come from contact properties rather than a JSON
                // record.
                yield return result.CreateIfValid();
            }
        }

        if (Include_TagRelatedContact.IsEnabled())
        {
            // Distinct works on the mapped ids, so two tags with the same text give one id and one
            // packet for that contact.
            List<string> TagIds = Group.Tags.EmptyIfNull()
                .Select(_ => GetTagId(_.TagText))
                .Distinct()
                .ToList();

            foreach (string TagId in TagIds)
            {
                // One id per contact and tag pair keeps the link unique.
                string Id = Frame.AggregateId(ContactId, TagId);
                var result = new Frame<TagRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = Id,
                        Tag = {
                            Id = TagId,
                        },
                        RelatedTo = PolymorphicIds.From(ContactId, ContactOriginality),
                    },
                };

                yield return result.CreateIfValid();
            }
        }
    }

    /// <summary>
    /// Contacts are streamed directly from the injected query.
    /// </summary>
    protected override IAsyncEnumerable<ContactJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
