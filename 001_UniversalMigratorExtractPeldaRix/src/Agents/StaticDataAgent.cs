/*
 * Produces the fixed set of schema records for the extract: custom field definitions on contacts
 * and matters, five custom object definitions, the fields on those objects, and two presets for
 * the lien/LOP type field. GetItemsAsync builds every record from literal tables, wraps each in a
 * Frame, calls Create and yields it, while ConvertItemAsync passes each item through unchanged.
 * Five include properties, set at construction, decide which sections are emitted. Ids are built
 * from parent and subject names by shared helpers, so a field's parent type and a preset's
 * definition id equal the ids given to the records they point to.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.PeldaRix.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Agents
{
    /// <summary>
    /// Agent whose input and output are plain objects; its items come from literal tables in
    /// GetItemsAsync rather than from queried rows.
    /// </summary>
    internal class StaticDataAgent
          : Agent<object, UniversalMigrator.Agents.Include_Any>
    {
        /// <summary>
        /// Consulted by parent table in the first section. Because the property is required with
        /// init, every construction must supply it, and the protected getter limits reads to this
        /// class hierarchy.
        /// </summary>
        public required UniversalMigrator.Agents.Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
        /// <summary>
        /// Paired with the contact filter: a contact or matter row is emitted when either this
        /// filter or the contact filter accepts the row's parent table.
        /// </summary>
        public required UniversalMigrator.Agents.Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
        /// <summary>
        /// Gates only the five object definition frames. The object field and preset sections check
        /// their own flags, so they can emit records whose parent definition was not emitted in the
        /// same run.
        /// </summary>
        public required UniversalMigrator.Agents.Include_CustomObjectDefinition Include_CustomObjectDefinition { protected get; init; }
        /// <summary>
        /// Gates the whole object field section, covering all five objects at once.
        /// </summary>
        public required UniversalMigrator.Agents.Include_CustomObjectCustomFieldDefinition Include_CustomObjectCustomFieldDefinition { protected get; init; }
        /// <summary>
        /// Gates the preset section, which here holds only the two lien/LOP presets.
        /// </summary>
        public required UniversalMigrator.Agents.Include_CustomObjectCustomFieldPreset Include_CustomObjectCustomFieldPreset { protected get; init; }

        /// <summary>
        /// Identity conversion: yields the incoming item once, unchanged, and does not read
        /// InputContext, so one input gives exactly one output.
        /// </summary>
        protected override async System.Collections.Generic.IAsyncEnumerable<object> ConvertItemAsync(
            object Input,
            UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
        {
            yield return Input;
        }

        /// <summary>
        /// Lazily yields every static record in four sections, in a fixed order: contact and matter
        /// fields, object definitions, object fields, presets. Nothing is built until the caller
        /// enumerates, and each frame is created just before it is yielded.
        /// </summary>
        protected override async System.Collections.Generic.IAsyncEnumerable<object>
            GetItemsAsync(System.Threading.CancellationToken Token)
        {
            // Each row pairs a parent table with a field subject and a field kind. Location appears
            // here under the matter and again under the incident record type. The two get separate
            // ids because the ids are built differently in the two places.
            foreach ((string Parent, string Subject, string Kind) Item in new (string Parent, string Subject, string Kind)[]
            {
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.Date),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.DriversLicense_Number, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Height, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Weight, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.BarNumber, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Location, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.External_ReferenceCode, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Intake_Date, CustomFieldDefinitionPacketKind.DateTime),
                (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.AlternateNumber1, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Archive_Box, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Archive_Location, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Archive_Note, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Archive_Shelf, CustomFieldDefinitionPacketKind.TextLine)

            })
            {
                // The row is emitted when either filter accepts its parent table. The filters are
                // not matched to the row's parent type, so a contact row can pass through the
                // matter filter and a matter row through the contact filter.
                if (Include_ContactCustomFieldDefinition.Includes_Parent(Item.Parent)
                    || Include_MatterCustomFieldDefinition.Includes_Parent(Item.Parent))
                {
                    // The nested initializers write into the Original and Parent objects the Frame
                    // already holds rather than creating new ones, so those must be non-null after
                    // construction. Parent gets only the table name as its type, with no parent
                    // id, and Create is called on the finished frame.
                    yield return new Frame<CustomFieldDefinitionPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(Item.Parent, Item.Subject),
                            Kind = Item.Kind,
                            Subject = Item.Subject,
                            Parent = { Type = Item.Parent},
                        },
                    }.Create();
                }

            }

            if (Include_CustomObjectDefinition.IsEnabled())
            {
                // The array order sets the order of the definition frames. These records carry
                // only an id and a subject, with no kind or parent.
                foreach (string item in new[]
                {
                    CustomObject_Incident,
                    CustomObject_Settlement,
                    CustomObject_Demand,
                    CustomObject_LiensLops,
                    CustomObject_SpeicalDamages
                })
                {
                    // The id comes from GetCustomObjectDefinitionId, the same helper that fills
                    // each object field's parent type below, so the two must stay in step or
                    // fields would point at ids that no definition has.
                    yield return new Frame<CustomObjectDefinitionPacket>
                    {
                        Original =
                        {
                            Id = GetCustomObjectDefinitionId(item),
                            Subject = item,
                        },
                    }.Create();
                }
            }

            if (Include_CustomObjectCustomFieldDefinition.IsEnabled())
            {
                // The third slot holds a field kind for plain values, but for reference fields it
                // holds a table name. ContactPacket is used for the employer, carrier, company,
                // legal entity, party and provider links, and CustomFieldPresetPacket for the
                // settlement, lien/LOP and special damage type fields. Whatever sits there is
                // copied into Kind unchanged.
                foreach ((string Parent, string Subject, string Kind) Item in new (string Parent, string Subject, string Kind)[]
                {
                    (CustomObject_Incident, CustomFieldDefinitionPacketNames.Employer, MigrationDbContextTables.ContactPacket),
                    (CustomObject_Incident, CustomObject_Incident_Carrier_Id, MigrationDbContextTables.ContactPacket),
                    (CustomObject_Incident, CustomFieldDefinitionPacketNames.Incident_Date, CustomFieldDefinitionPacketKind.DateTime),
                    (CustomObject_Incident, CustomObject_Incident_StatementOfLossDate, CustomFieldDefinitionPacketKind.Date),
                    (CustomObject_Incident, CustomObject_Incident_DateNotified, CustomFieldDefinitionPacketKind.Date),
                    (CustomObject_Incident, CustomObject_Incident_IndividualLiability, CustomFieldDefinitionPacketKind.CheckBox),
                    (CustomObject_Incident, CustomObject_Incident_CompensateIndividual, CustomFieldDefinitionPacketKind.CheckBox),
                    (CustomObject_Incident, CustomObject_Incident_Comp_Rate, CustomFieldDefinitionPacketKind.TextLine),
                    (CustomObject_Incident, CustomFieldDefinitionPacketNames.Location, CustomFieldDefinitionPacketKind.TextLine),
                    (CustomObject_Incident, CustomObject_Incident_Street, CustomFieldDefinitionPacketKind.TextLine),
                    (CustomObject_Incident, CustomObject_Incident_City, CustomFieldDefinitionPacketKind.TextLine),
                    (CustomObject_Incident, CustomObject_Incident_County, CustomFieldDefinitionPacketKind.TextLine),
                    (CustomObject_Incident, CustomObject_Incident_State, CustomFieldDefinitionPacketKind.TextLine),
                    (CustomObject_Incident, CustomObject_Incident_State_Number, CustomFieldDefinitionPacketKind.TextLine),
                    (CustomObject_Incident, CustomObject_Incident_Venue, CustomFieldDefinitionPacketKind.TextLine),
                    (CustomObject_Incident, CustomObject_Incident_InjuryType, CustomFieldDefinitionPacketKind.TextLine),
                    (CustomObject_Incident, CustomObject_Incident_PersonNotified, CustomFieldDefinitionPacketKind.TextLine),
                    (CustomObject_Incident, CustomFieldDefinitionPacketNames.ClaimNumber, CustomFieldDefinitionPacketKind.TextLine),
                    (CustomObject_Incident, CustomFieldDefinitionPacketNames.Occupation, CustomFieldDefinitionPacketKind.TextLine),
                    (CustomObject_Incident, CustomFieldDefinitionPacketNames.Job_Description, CustomFieldDefinitionPacketKind.TextLine),
                    (CustomObject_Incident, CustomObject_Incident_JobDuties, CustomFieldDefinitionPacketKind.TextLine),
                    (CustomObject_Incident, CustomObject_Incident_Liability, CustomFieldDefinitionPacketKind.TextLine),
                    (CustomObject_Incident, CustomObject_Incident_Coverage, CustomFieldDefinitionPacketKind.TextLine),
                    (CustomObject_Incident, CustomObject_Incident_Damages, CustomFieldDefinitionPacketKind.TextLine),
                    (CustomObject_Incident, CustomObject_Incident_Comments, CustomFieldDefinitionPacketKind.TextArea),
                    (CustomObject_Settlement, CustomObject_Settlement_Date_Received, CustomFieldDefinitionPacketKind.Date),
                    (CustomObject_Settlement, CustomObject_Settlement_Date_From_Client, CustomFieldDefinitionPacketKind.Date),
                    (CustomObject_Settlement, CustomObject_Settlement_Date_Approved, CustomFieldDefinitionPacketKind.Date),
                    (CustomObject_Settlement, CustomObject_Settlement_Date_Settle, CustomFieldDefinitionPacketKind.Date),
                    (CustomObject_Settlement, CustomObject_Settlement_Date_Release_Dismiss, CustomFieldDefinitionPacketKind.Date),
                    (CustomObject_Settlement, CustomObject_Settlement_Date_Document_Received, CustomFieldDefinitionPacketKind.Date),
                    (CustomObject_Settlement, CustomObject_Settlement_Date_Client_Signed, CustomFieldDefinitionPacketKind.Date),
                    (CustomObject_Settlement, CustomObject_Settlement_Date_Sent_To_Attorney, CustomFieldDefinitionPacketKind.Date),
                    (CustomObject_Settlement, CustomObject_Settlement_Date_Sent_To_judge, CustomFieldDefinitionPacketKind.Date),
                    (CustomObject_Settlement, CustomObject_Settlement_Date_Sent_To_Client, CustomFieldDefinitionPacketKind.Date),
                    (CustomObject_Settlement, CustomObject_Settlement_Date_Judge_Signed, CustomFieldDefinitionPacketKind.Date),
                    (CustomObject_Settlement, CustomObject_Settlement_Date_Check_Mailed, CustomFieldDefinitionPacketKind.Date),
                    (CustomObject_Settlement, CustomObject_Settlement_Date_Closing, CustomFieldDefinitionPacketKind.Date),
                    (CustomObject_Settlement, CustomObject_Settlement_Date_Close_Settlement_Received, CustomFieldDefinitionPacketKind.Date),
                    (CustomObject_Settlement, CustomObject_Settlement_Amount_Paid, CustomFieldDefinitionPacketKind.Money),
                    (CustomObject_Settlement, CustomObject_Settlement_Settlement_Fee, CustomFieldDefinitionPacketKind.Money),
                    (CustomObject_Settlement, CustomObject_Settlement_Comments, CustomFieldDefinitionPacketKind.TextArea),
                    (CustomObject_Settlement, CustomObject_Settlement_Close_Settlement_Nbr, CustomFieldDefinitionPacketKind.TextLine),
                    (CustomObject_Settlement, CustomObject_Settlement_SettelmentType_Id, MigrationDbContextTables.CustomFieldPresetPacket),
                    (CustomObject_Demand, CustomObject_Demand_Date_Demands, CustomFieldDefinitionPacketKind.Date),
                    (CustomObject_Demand, CustomObject_Demand_Date_Offers, CustomFieldDefinitionPacketKind.Date),
                    (CustomObject_Demand, CustomObject_Demand_Demands_Notes, CustomFieldDefinitionPacketKind.TextArea),
                    (CustomObject_Demand, CustomObject_Demand_Offers_Notes, CustomFieldDefinitionPacketKind.TextArea),
                    (CustomObject_Demand, CustomObject_Demand_Demands, CustomFieldDefinitionPacketKind.TextArea),
                    (CustomObject_Demand, CustomObject_Demand_Offers, CustomFieldDefinitionPacketKind.TextArea),
                    (CustomObject_LiensLops, CustomObject_LiensLops_Date_Issued, CustomFieldDefinitionPacketKind.Date),
                    (CustomObject_LiensLops, CustomObject_LiensLops_Amount, CustomFieldDefinitionPacketKind.Money),
                    (CustomObject_LiensLops, CustomObject_LiensLops_Company_Id, MigrationDbContextTables.ContactPacket),
                    (CustomObject_LiensLops, CustomObject_LiensLops_Legal_Entity_Id, MigrationDbContextTables.ContactPacket),
                    (CustomObject_LiensLops, CustomObject_LiensLops_LienLopType, MigrationDbContextTables.CustomFieldPresetPacket),
                    (CustomObject_LiensLops, CustomObject_LiensLops_Comments, CustomFieldDefinitionPacketKind.TextArea),
                    (CustomObject_LiensLops, CustomObject_LiensLops_Description, CustomFieldDefinitionPacketKind.TextArea),
                    (CustomObject_SpeicalDamages, CustomObject_SpeicalDamages_Date_Service_Begin, CustomFieldDefinitionPacketKind.Date),
                    (CustomObject_SpeicalDamages, CustomObject_SpeicalDamages_Date_Service_End, CustomFieldDefinitionPacketKind.Date),
                    (CustomObject_SpeicalDamages, CustomObject_SpeicalDamages_Date_Sent, CustomFieldDefinitionPacketKind.Date),
                    (CustomObject_SpeicalDamages, CustomObject_SpeicalDamages_Date_Due, CustomFieldDefinitionPacketKind.Date),
                    (CustomObject_SpeicalDamages, CustomObject_SpeicalDamages_Total_Amount, CustomFieldDefinitionPacketKind.Money),
                    (CustomObject_SpeicalDamages, CustomObject_SpeicalDamages_Party_Id, MigrationDbContextTables.ContactPacket),
                    (CustomObject_SpeicalDamages, CustomObject_SpeicalDamages_Provider_Id, MigrationDbContextTables.ContactPacket),
                    (CustomObject_SpeicalDamages, CustomObject_SpeicalDamages_Special_Type_Id, MigrationDbContextTables.CustomFieldPresetPacket),
                    (CustomObject_SpeicalDamages, CustomObject_SpeicalDamages_IsIndividual, CustomFieldDefinitionPacketKind.CheckBox),
                    (CustomObject_SpeicalDamages, CustomObject_SpeicalDamages_IsBill, CustomFieldDefinitionPacketKind.CheckBox),
                    (CustomObject_SpeicalDamages, CustomObject_SpeicalDamages_IsAppliedToDeductable, CustomFieldDefinitionPacketKind.CheckBox),
                    (CustomObject_SpeicalDamages, CustomObject_SpeicalDamages_Comments, CustomFieldDefinitionPacketKind.TextArea),
                    (CustomObject_SpeicalDamages, CustomFieldDefinitionPacketNames.Accounting_Number, CustomFieldDefinitionPacketKind.TextLine),

                })
                {
                    // The field id is built from the object name plus the field name. For example,
                    // the LiensLops row for LienLopType gets the same id that the preset section
                    // computes for its definition reference, and this is what ties the two presets
                    // to that field.
                    string CustomFieldDefinitionId = GetCustomObjectPropertyId(Item.Parent, Item.Subject);
                    // The parent type is set to the object definition id rather than to a table
                    // name, unlike the contact and matter section above.
                    string CustomObjectDefinitionId = GetCustomObjectDefinitionId(Item.Parent);

                    yield return new Frame<CustomFieldDefinitionPacket>
                    {
                        Original =
                        {
                            Id = CustomFieldDefinitionId,
                            Kind = Item.Kind,
                            Subject = Item.Subject,
                            Parent = { Type = CustomObjectDefinitionId}
                        }
                    }.Create();
                }
            }

            // Only LiensLops gets presets here. The settlement and special damage fields typed as
            // presets get none from this agent.
            if (Include_CustomObjectCustomFieldPreset.IsEnabled())
            {
                // Both rows share their parent and subject and differ only in the enum value and
                // the translated display name that becomes the preset's subject.
                foreach ((string Parent, string Subject, LienLopType Type, string Name) Item in new (string Parent, string Subject, LienLopType Type, string Name)[]
                {
                    (CustomObject_LiensLops, CustomObject_LiensLops_LienLopType, LienLopType.Lien, Translations.Lien),
                    (CustomObject_LiensLops, CustomObject_LiensLops_LienLopType, LienLopType.LetterOfProtection, Translations.Lop),
                })
                {
                    // The preset id combines object, field and enum value, so Lien and
                    // LetterOfProtection give two distinct ids under one field.
                    string CustomFieldPresetId = GetCustomObjectPropertyPresetId(Item.Parent, Item.Subject, Item.Type);

                    // This uses the same helper and arguments as the object field section, so it
                    // equals the LienLopType field definition id. The link holds even when that
                    // section is disabled, though the field frame itself is then not emitted.
                    string CustomFieldDefinitionId = GetCustomObjectPropertyId(Item.Parent, Item.Subject);

                    // Both presets carry the same reference code, so only Id and Subject tell them
                    // apart. CustomFieldDefinition is also filled through a nested initializer, so
                    // the frame must already hold that object.
                    yield return new Frame<CustomFieldPresetPacket>
                    {
                        Original =
                        {
                            Id = CustomFieldPresetId,
                            ReferenceCode = Translations.PresetReferenceCode,
                            Subject = Item.Name,
                            CustomFieldDefinition =
                            {
                                Id = CustomFieldDefinitionId
                            }
                        }
                    }.Create();
                }
            }
        }
    }
}
