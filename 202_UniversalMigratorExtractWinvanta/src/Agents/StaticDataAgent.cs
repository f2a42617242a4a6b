/*
 * Produces a fixed set of custom field definition packets for contact and matter records, and
 * passes any input it is asked to convert straight through. GetItemsAsync walks a hard-coded table
 * of parent type, field name and kind. It drops entries whose parent type neither include filter
 * accepts and yields one created frame for each remaining entry, in table order. ConvertItemAsync
 * does no conversion of its own, so this agent's output comes from the static table and the two
 * include filters set at construction.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Winvantage.Agents
{
    /// <summary>
    /// Typed on plain object for both input and output, so the frames built in GetItemsAsync and
    /// the items handed to ConvertItemAsync travel through without a specific packet type.
    /// </summary>
    internal class StaticDataAgent : Agent<object, Include_Any>
    {
        /// <summary>
        /// Both filters are required properties and are read only by GetItemsAsync, where a table
        /// entry is kept when either filter accepts its parent type.
        /// </summary>
        public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
        /// <summary>
        /// Consulted with the same parent type as the contact filter, not just for matter rows, so
        /// it can keep a contact entry that the contact filter rejects.
        /// </summary>
        public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

        /// <summary>
        /// Yields the input exactly once and unmodified, and never reads the input context, so
        /// every item reaching this step is emitted as is.
        /// </summary>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
        {
            // There is a single yield, so each input gives exactly one output.
            yield return Input;
        }

        /// <summary>
        /// Yields at most 26 packets: 14 under the contact parent type, then 12 under the matter
        /// parent type. For example, if both filters reject the contact type and one of them
        /// accepts the matter type, only the 12 matter entries are yielded.
        /// </summary>
        protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
        {
            // Generate required CustomFieldDefinition packets
            // These are needed for custom field presets like Fee Type, Bill Frequency, Bill Style

            // Define custom fields needed
            (string ParentType, string CustomFieldName, string FieldKind)[] requiredFields = [
                // Contact custom fields
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.Date),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.DriversLicense_Number, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Marriage_Status, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Name_Nickname, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Nationality, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Referral_Source, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Spouse_Name, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomField_SpouseDateOfBirth, CustomFieldDefinitionPacketKind.Date),
                (MigrationDbContextTables.ContactPacket, CustomField_SpouseSSN, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomField_LegalName, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomField_JobContact, CustomFieldDefinitionPacketKind.TextLine),

                // Matter custom fields
                (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.ClaimNumber, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.MatterPacket, CustomField_CurrentInvoiceNumber, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.MatterPacket, CustomField_CurrentInvoiceNumber_2, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.MatterPacket, CustomField_NextInvoiceNumber, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.MatterPacket, CustomField_DateLastBilled, CustomFieldDefinitionPacketKind.Date),
                (MigrationDbContextTables.MatterPacket, CustomField_DateDue, CustomFieldDefinitionPacketKind.Date),
                (MigrationDbContextTables.MatterPacket, CustomField_DateLastPaid, CustomFieldDefinitionPacketKind.Date),
                (MigrationDbContextTables.MatterPacket, CustomField_DateBillStart, CustomFieldDefinitionPacketKind.Date),
                (MigrationDbContextTables.MatterPacket, CustomField_DateBillStop, CustomFieldDefinitionPacketKind.Date),
                (MigrationDbContextTables.MatterPacket, CustomField_FeeType, MigrationDbContextTables.CustomFieldPresetPacket),
                (MigrationDbContextTables.MatterPacket, CustomField_BillFrequency, MigrationDbContextTables.CustomFieldPresetPacket),
                (MigrationDbContextTables.MatterPacket, CustomField_BillStyle, MigrationDbContextTables.CustomFieldPresetPacket),
            ];

            // Generate packets for fields whose parent type is included
            foreach (var (ParentType, CustomFieldName, FieldKind) in requiredFields)
            {
                // Check if this parent type should be included
                if (!Include_ContactCustomFieldDefinition.Includes_Parent(ParentType) &&
                    !Include_MatterCustomFieldDefinition.Includes_Parent(ParentType))
                        continue;

                // The Id is built from both the parent type and the field name, so an entry is
                // identified by that pair and not by its name alone. Kind is copied from the
                // table, and for the fee type, bill frequency and bill style entries it is the
                // preset packet table name instead of a field kind value.
                var Item = new Frame<CustomFieldDefinitionPacket> {
                    Original = {
                        Id = Frame.AggregateId(ParentType, CustomFieldName),
                        Kind = FieldKind,
                        Subject = CustomFieldName,
                        Parent = {
                            Type = ParentType
                        }
                    }
                }.Create();

                // Each frame is yielded as soon as it is built, so a consumer that stops
                // enumerating early leaves the later table entries unbuilt.
                yield return Item;
            }
        }
    }
}
