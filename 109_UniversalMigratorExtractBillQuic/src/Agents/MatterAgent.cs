/*
 * Turns one legacy Matter row into a lazily yielded stream of migration frames. The frames are the
 * matter packet itself, its responsible-user link, a note, a postal address, two rate class
 * assignments and a set of custom field values. Each group is emitted only when its own Include_
 * flag returns true from IsEnabled(false), and the groups are yielded in a fixed order with the
 * matter frame first. Every frame derives its id from matterId. Every frame is passed through
 * WithMeta with the same Input and TargetTimeZone before being created.
 */
using System.Collections.Immutable;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BillQuick.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BillQuick.Agents;

internal class MatterAgent
    : Agent<Matter, Include_Any>
{
    /// <summary>
    /// Each of these required properties must be set in the object initializer. The getter is
    /// protected, so only this agent and derived types read the flag. Each flag gates one output
    /// group in ConvertItemAsync, except Include_MatterCustomFieldValue, which gates two.
    /// </summary>
    public required Include_Matter Include_Matter
    {
        protected get;
        init;
    }

    public required Include_MatterParticipatingUser Include_MatterParticipatingUser
    {
        protected get;
        init;
    }

    public required Include_MatterNote Include_MatterNote
    {
        protected get;
        init;
    }

    public required Include_ContactPostalAddress Include_ContactPostalAddress
    {
        protected get;
        init;
    }

    public required Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter
    {
        protected get;
        init;
    }

    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        Matter Input,
        QueryExtractorInputContext InputContext)
    {
        // The converted matter id is computed once. It is the id of the matter packet,
        // participating entity, note and postal address, and the base for the prefixed rate class
        // and custom field value ids.
        var matterId = GetMatterId(Input.Id);
        // Child frames point back to the matter by pairing matterId with this table name in their
        // Parent or AssignedTo id.
        var parentTable = MigrationDbContextTables.MatterPacket;

        /// Decomposition/conversion code.

        if (Include_Matter.IsEnabled(false))
        {
            var matterPacket = new Frame<MatterPacket>();

            // Active, Unknown and any unlisted status map to Active, while Completed, Inactive and
            // Canceled all map to Archived. For example, a Canceled matter still yields a matter
            // frame, only with Archived status.
            var packetStatus = Input.Status switch
            {
                MatterStatus.Active => PacketStatus.Active,
                MatterStatus.Completed => PacketStatus.Archived,
                MatterStatus.Inactive => PacketStatus.Archived,
                MatterStatus.Canceled => PacketStatus.Archived,
                MatterStatus.Unknown => PacketStatus.Active,
                _ => PacketStatus.Active,
            };

            matterPacket.Original.Status = packetStatus;
            matterPacket.Original.Id = matterId;
            matterPacket.Original.ReferenceCode = Input.ReferenceCode;
            matterPacket.Original.Description = Input.Description;
            // The open date is tagged with the value of the configured target time zone before it
            // is stored.
            matterPacket.Original.Date_Opened = Input.Date_Opened.WithTimeZone(TargetTimeZone.Value);
            matterPacket.Original.ClientContact.Id = GetClientId(Input.ClientId);
            // The creator comes from the legacy UserId. That same user also becomes the
            // participant below and the creator of the note.
            matterPacket.Original.Created.By = PolymorphicIds.FromUser(GetUserId(Input.UserId));

            var matterFrame = matterPacket
                .WithMeta(Input, TargetTimeZone)
                .Create();

            // The matter frame is built with Create, while every later group goes through
            // CreateIfValid.
            yield return matterFrame;
        }

        if (Include_MatterParticipatingUser.IsEnabled(false))
        {
            var matterParticipatingEntityPacket = new Frame<MatterParticipatingEntityPacket>();

            matterParticipatingEntityPacket.Original.Id = matterId;
            matterParticipatingEntityPacket.Original.Matter.Id = matterId;
            matterParticipatingEntityPacket.Original.Participant.Type = MigrationDbContextTables.UserPacket;
            matterParticipatingEntityPacket.Original.Participant.Id = GetUserId(Input.UserId);
            // The single legacy UserId is recorded as a participant under the ResponsibleAttorney
            // role name. The link reuses matterId as its own id, so each matter yields at most one
            // such link.
            matterParticipatingEntityPacket.Original.Participant.Role = CustomFieldDefinitionPacketNames.ResponsibleAttorney;

            var matterParticipatingEntityFrame = matterParticipatingEntityPacket
                .WithMeta(Input, TargetTimeZone)
                .Create();

            yield return matterParticipatingEntityFrame;
        }

        if (Include_MatterNote.IsEnabled(false))
        {
            var noteFrame = new Frame<NotePacket>();

            noteFrame.Original.Id = matterId;
            // The legacy memo is read as RTF to build the description of the note.
            noteFrame.Original.Description = TextMember.FromRtf(Input.Memo);
            noteFrame.Original.Parent = PolymorphicIds.From(matterId, parentTable);
            noteFrame.Original.Created.By = PolymorphicIds.FromUser(GetUserId(Input.UserId));

            var valid = noteFrame
                .WithMeta(Input, TargetTimeZone)
                .CreateIfValid();
                
            yield return valid;
        }

        if (Include_ContactPostalAddress.IsEnabled(false))
        {
            var postalFrame = new Frame<PostalAddressPacket>();

            postalFrame.Original.Id = matterId;
            postalFrame.Original.City = Input.City;
            postalFrame.Original.Region = Input.Region;
            postalFrame.Original.PostalCode = Input.PostalCode;
            postalFrame.Original.Country = Input.Country;
            postalFrame.Original.Parent = PolymorphicIds.From(matterId, parentTable);

            // The three legacy street lines are handed over together through WithStreets rather
            // than being assigned to separate members.
            var valid = postalFrame
                .WithStreets(Streets: [
                    Input.Street1,
                    Input.Street2,
                    Input.Street3])
                .WithMeta(Input, TargetTimeZone)
                .CreateIfValid();
                 
            yield return valid;
        }

        if (Include_RateClassAssignedToMatter.IsEnabled(false))
        {
            // One assignment is produced per fee schedule type, so each matter yields two frames
            // here when the flag is on.
            FeeScheduleType[] types = [FeeScheduleType.Standard, FeeScheduleType.Cost];

            foreach (var type in types)
            {
                var rateClassAssignedToEntityPacket = new Frame<RateClassAssignedToEntityPacket>();
                // The interpolated enum name, "Standard" or "Cost", is prefixed onto matterId so
                // the two assignments for one matter get different ids.
                var currentId = Frame.PrefixId(matterId, $"{type}");

                rateClassAssignedToEntityPacket.Original.Id = currentId;
                // The same legacy FeeScheduleId is resolved once per type, giving a separate rate
                // class id for Standard and for Cost.
                rateClassAssignedToEntityPacket.Original.RateClass.Id = GetFeeScheduleId(type, Input.FeeScheduleId);
                rateClassAssignedToEntityPacket.Original.AssignedTo = PolymorphicIds.From(matterId, parentTable);

                var valid = rateClassAssignedToEntityPacket
                    .WithMeta(Input, TargetTimeZone)
                    .CreateIfValid();

                yield return valid;
            }
        }

        // Fixed-name fields are paired with converted values. Terms and currency ids are resolved
        // against the matter table, invoice, statement and billing types are resolved as custom
        // presets, and the amounts and flags are turned into strings with StringValue.
        if (Include_MatterCustomFieldValue.IsEnabled(false))
        {
            (string Name, string Value)[] custom_matter_ids_values =
            [
                (Custom_Matter_PaymentTermId, GetTermsId(parentTable, Input.Custom_Matter_PaymentTermId)),
                (CustomFieldDefinitionPacketNames.Currency, GetCurrencyId(parentTable, Input.Custom_Matter_CurrencyId)),
                (Custom_Matter_InvoiceTypeId, GetCustomPresetInvoiceTypeId(Input.Custom_Matter_InvoiceTypeId)),
                (Custom_Matter_StatementTypeId, GetCustomPresetStatementTypeId(Input.Custom_Matter_StatementTypeId)),
                (Custom_Matter_BillingTypeId, GetCustomPresetBillingTypeId(Input.Custom_Matter_BillingTypeId)),
                (Custom_Matter_Cost, CustomFieldValuePacket.StringValue(Input.Custom_Matter_Cost)),
                (Custom_Matter_FeeAmount, CustomFieldValuePacket.StringValue(Input.Custom_Matter_FeeAmount)),
                (Custom_Matter_RetainerAmount, CustomFieldValuePacket.StringValue(Input.Custom_Matter_RetainerAmount)),
                (Custom_Matter_JointInvoice, CustomFieldValuePacket.StringValue(Input.Custom_Matter_JointInvoice)),
                (Custom_Matter_EmailInvoice, CustomFieldValuePacket.StringValue(Input.Custom_Matter_EmailInvoice))
            ];

            // Each pair becomes one CustomFieldValuePacket whose id is the definition id prefixed
            // onto matterId, so a matter gets one value per definition.
            foreach ((var cfvField, var cfvValue) in custom_matter_ids_values)
            {
                // The definition is looked up by the matter table and the field name from the
                // pair.
                var customfieldDefn = GetCustomFieldDefinitionId(parentTable, cfvField);
                var customfieldValueId = Frame.PrefixId(customfieldDefn, matterId);

                var customFieldFrame = new Frame<CustomFieldValuePacket>();

                customFieldFrame.Original.Id = customfieldValueId;
                customFieldFrame.Original.Value = cfvValue;
                customFieldFrame.Original.Parent = PolymorphicIds.From(matterId, parentTable);
                customFieldFrame.Original.CustomFieldDefinition.Id = customfieldDefn;

                var valid = customFieldFrame
                    .WithMeta(Input, TargetTimeZone)
                    .CreateIfValid();

                yield return valid;
            }
        }

        // This block checks the same flag as the block above, so the seven Other fields are
        // emitted together with the fixed-name fields or not at all.
        if (Include_MatterCustomFieldValue.IsEnabled(false))
        {
            (CustomFieldDefinitionDefault, string? Value)[] custom_matter_sequences_values =
            [
                (CustomFieldDefinitionDefaults.Custom_Matter_Other1, CustomFieldValuePacket.StringValue(Input.Custom_Matter_Other1)),
                (CustomFieldDefinitionDefaults.Custom_Matter_Other2, CustomFieldValuePacket.StringValue(Input.Custom_Matter_Other2)),
                (CustomFieldDefinitionDefaults.Custom_Matter_Other3, CustomFieldValuePacket.StringValue(Input.Custom_Matter_Other3)),
                (CustomFieldDefinitionDefaults.Custom_Matter_Other4, CustomFieldValuePacket.StringValue(Input.Custom_Matter_Other4)),
                (CustomFieldDefinitionDefaults.Custom_Matter_Other5, CustomFieldValuePacket.StringValue(Input.Custom_Matter_Other5)),
                (CustomFieldDefinitionDefaults.Custom_Matter_Other6, CustomFieldValuePacket.StringValue(Input.Custom_Matter_Other6)),
                (CustomFieldDefinitionDefaults.Custom_Matter_Other7, CustomFieldValuePacket.StringValue(Input.Custom_Matter_Other7)),
            ];

            // These entries carry their own table and field through CustomFieldDefinitionDefaults,
            // and their values are typed as nullable strings, unlike the first set.
            foreach ((var field, var cfvValue) in custom_matter_sequences_values)
            {
                // Here the definition is looked up with the default's own table rather than
                // parentTable.
                var customfieldDefn = GetCustomFieldDefinitionId(field.Table, field.Field);
                var customfieldValueId = Frame.PrefixId(customfieldDefn, matterId);

                var customFieldFrame = new Frame<CustomFieldValuePacket>();

                customFieldFrame.Original.Id = customfieldValueId;
                customFieldFrame.Original.Value = cfvValue;
                customFieldFrame.Original.Parent = PolymorphicIds.From(matterId, parentTable);
                customFieldFrame.Original.CustomFieldDefinition.Id = customfieldDefn;

                // These value frames follow the same id and Parent scheme as the first custom
                // field set.
                var valid = customFieldFrame.WithMeta(Input, TargetTimeZone)
                    .CreateIfValid();

                yield return valid;
            }
        }

        /// Finished conversion code.
    }
}
