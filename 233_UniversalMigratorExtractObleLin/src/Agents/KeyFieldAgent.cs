/*
 * Turns each KeyField record into a stream of packets, yielding either a matter or a contact
 * packet and then the custom field values, the note and the office link that refer to it.
 * RecordType picks one of two packet table names, and that Type string steers each later branch
 * and its include switch. Every packet yielded for one record is keyed off the same Id built from
 * Input.Id. The main packet is yielded before the packets that point back to it through Parent or
 * Participant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Extract.ObleLin.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ObleLin;
using UniversalMigrator.Storage;
using UniversalMigrator;

namespace UniversalMigrator.Extract.ObleLin.Agents 
{
    internal class KeyFieldAgent : Agent<KeyField,Include_Any>
    {
        public required Include_Matter Include_Matter { protected get; init; }
        public required Include_Contact Include_Contact { protected get; init; }
        public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
        public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
        public required Include_MatterNote Include_MatterNote { protected get; init; }
        public required Include_ContactNote Include_ContactNote { protected get; init; }
        public required Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { protected get; init; }
        public required KeyFieldCache_ByRecordType_ByClientCode Cache { protected get;init; }
        protected override async IAsyncEnumerable<object> ConvertItemAsync(KeyField Input, QueryExtractorInputContext InputContext)
        {

            // This Id becomes the main packet's Id and is reused as the parent, participant and
            // aggregate key for every other packet built from this record.
            string Id = GetKeyFieldId(Input.Id);
            // Any RecordType other than Matter is treated as a contact, so Type is always one of
            // these two table names.
            string Type = Input.RecordType == RecordType.Matter ? MigrationDbContextTables.MatterPacket : MigrationDbContextTables.ContactPacket;

            if (Include_Matter.Includes_Packet(Type))
            {
                // Stays AA_Empty when the cache holds no contact record with this client code.
                string FSolve_ClientContactId = AA_Empty;

                // Looks up contact records that share the matter's client code and links the first
                // one as the client contact of the matter.
                KeyField? FSolve_NullableClient = Cache.ByIds[(RecordType.Contact, Input.ClientCode)].FirstOrDefault();
                if (FSolve_NullableClient is not null) FSolve_ClientContactId = GetKeyFieldId(FSolve_NullableClient.Id);

                // The display number is built from both the client code and the matter code and is
                // stored as the reference code.
                string FSolve_DisplayNumber = MatterPacket.Create_DisplayNumber(Input.ClientCode, Input.MatterCode);

                Frame<MatterPacket> MatterFrame = new Frame<MatterPacket>();
                MatterPacket Packet = MatterFrame.Original;

                // Every status other than Active maps to Archived.
                Packet.Status = Input.Status == EntityStatus.Active ? PacketStatus.Active : PacketStatus.Archived;
                Packet.Id = Id;
                Packet.ReferenceCode = FSolve_DisplayNumber; // RC&MC = Display Number
                Packet.Description =  Input.MatterDescription;
                // Both dates are shifted into the target time zone before they are stored.
                Packet.Date_Closed = Input.Date_Closed.WithTimeZone(TargetTimeZone.Value);
                Packet.Date_Opened = Input.Date_Opened.WithTimeZone(TargetTimeZone.Value);
                 
                Packet.ClientContact.Id = FSolve_ClientContactId;

                Packet.PracticeArea.Id = GetPracticeAreaId(Input.PracticeAreaId);

                yield return MatterFrame
                    .WithMeta<MatterPacket>(Input, UserLoginCache_ByUsername, TargetTimeZone)
                    .Create();
            }

            if (Include_Contact.Includes_Packet(Type))
            {
                // A record with at least one non-null, non-empty name part becomes a Person, for
                // example FirstName set with the other parts empty; with all three null or empty
                // it becomes an Organization.
                bool ContactHas_AnyName_Parts = new [] { Input.FirstName, Input.MiddleName, Input.LastName }.WhereIsNotNullOrEmpty().Any();

                Frame<ContactPacket> ContactFrame = new Frame<ContactPacket>();
                ContactPacket Packet = ContactFrame.Original;

                Packet.Id = Id;
                Packet.Kind = ContactHas_AnyName_Parts ? ContactPacketKind.Person : ContactPacketKind.Organization;
                // Contacts use the bare client code as their reference code, while matters use the
                // combined display number.
                Packet.ReferenceCode = Input.ClientCode;
                Packet.FullName = Input.ContactFullName;
                Packet.Prefix = Input.Salutation;
                Packet.FirstName = Input.FirstName;
                Packet.MiddleName = Input.MiddleName;
                Packet.LastName = Input.LastName;
                Packet.Suffix = Input.Suffix;
                Packet.Title = Input.Title;

                yield return ContactFrame
                    .WithMeta<ContactPacket>(Input, UserLoginCache_ByUsername, TargetTimeZone)
                    .Create();
            }

            (string Header, string? Content)[] FSolveSingleRows = [
                (CustomFieldDefinitionPacketNames.Department,GetCustomPresetDepartmentId(Type,Input.DepartmentId)),
                (Custom_Matter_BillCycle,GetCustomPresetBillCycleId(Type,Input.BillCycleId)),
                (Custom_Matter_IsBillable,CustomFieldValuePacket.StringValue(Input.IsBillable)),
                (Custom_Matter_IsExpenseBillable,CustomFieldValuePacket.StringValue(Input.IsExpenseBillable)),
                (Custom_Matter_IsTaxable,CustomFieldValuePacket.StringValue(Input.IsTaxable)),
                (CustomFieldDefinitionPacketNames.Billing_Note,Input.BillingNote),
                (Custom_Matter_InterestRate, CustomFieldValuePacket.StringValue(Input.InterestRate)),
            ];

            // Because && binds tighter than ||, each include switch only applies to its own record
            // type.
            if (
                Type == MigrationDbContextTables.ContactPacket && Include_ContactCustomFieldValue.IsEnabled()
                || Type == MigrationDbContextTables.MatterPacket && Include_MatterCustomFieldValue.IsEnabled()
                )
            {
                // One value packet is made for each row of the list, in list order, with the same
                // rows for matters and contacts; the definition each row points to is resolved per
                // Type.
                foreach ((string Header, string? Content) in FSolveSingleRows)
                {
                    // AK is the custom field definition id for this Type and header, and it is
                    // used both in the value's Id and as its definition reference.
                    string AK = GetCustomDefinitionId(Type, Header);

                    Frame<CustomFieldValuePacket> ValueFrame = new Frame<CustomFieldValuePacket>();
                    CustomFieldValuePacket Packet = ValueFrame.Original;

                    // Combining the definition id with the record Id gives each field of each
                    // record its own value Id.
                    Packet.Id = Frame.AggregateId(new[] { AK, Id });
                    Packet.Value = Content;

                    Packet.Parent = PolymorphicIds.From(Id, Type);
                    Packet.CustomFieldDefinition.Id = AK;

                    yield return ValueFrame
                        .WithMeta<CustomFieldValuePacket>(Input, UserLoginCache_ByUsername, TargetTimeZone)
                        .CreateIfValid();
                }
            }

            // Uses the same per-type pattern as the custom field block, so each record gets at
            // most one note.
            if (
                Type == MigrationDbContextTables.ContactPacket && Include_ContactNote.IsEnabled()
                || Type == MigrationDbContextTables.MatterPacket && Include_MatterNote.IsEnabled()
                )
            {
                Frame<NotePacket> NoteFrame = new Frame<NotePacket>();
                NotePacket Packet = NoteFrame.Original;

                // The note Id comes from the record Id and Type, so each record has a single note
                // slot.
                Packet.Id = Frame.AggregateId(Id, Type);
                Packet.Description.Text = Input.Note;

                Packet.Parent = PolymorphicIds.From(Id, Type);

                yield return NoteFrame
                    .WithMeta<NotePacket>(Input, UserLoginCache_ByUsername, TargetTimeZone)
                    .CreateIfValid();
            }

            // This switch is not tied to Type, so contact records get an office link as well as
            // matters.
            if (Include_OfficeParticipatingMatter.IsEnabled())
            {
                Frame<OfficeParticipatingEntityPacket> ParticipantFrame = new Frame<OfficeParticipatingEntityPacket>();
                OfficeParticipatingEntityPacket Packet = ParticipantFrame.Original;

                // The participant Type and Id mirror the Parent reference used by the value and
                // note packets.
                Packet.Id = Frame.AggregateId(Type, Id);
                Packet.Office.Id = GetOfficeId(Input.OfficeId);
                Packet.Participant.Type = Type;
                Packet.Participant.Id = Id;

                // Unlike the other frames, this one is built without WithMeta.
                yield return ParticipantFrame
                    .CreateIfValid();
            }
        }
    }
}
