/*
 * Produces fixed reference data for a migration: custom field definitions for contacts, matters
 * and users, plus the client and supplier contact categories. GetItemsAsync builds a table of
 * definition rows, each gated by one of the injected include flags. It yields a
 * CustomFieldDefinitionPacket frame for every enabled row, then two ContactCategoryPacket frames
 * when the category flag is on. ConvertItemAsync hands each item back unchanged, so whatever
 * GetItemsAsync yields is what the agent emits. All names and keys come from constants brought in
 * by the static using rather than from any source rows.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using static UniversalMigrator.Extract.Jalravel.AgentExtensions;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

using PacketTuple = (bool Include, PacketStatus Status, string Subject, string Id, string ParentType, string Kind);
using CategoryTuple = (string Id, string Subject);

internal class StaticDataAgent : Agent<object, Include_Any>
{
    /// <summary>
    /// All four flags are required init-only members, so whoever constructs the agent must supply
    /// each one. This flag gates ten definition rows: eight canonical PracticeEvolve fields and the
    /// Jalravel client and entity ids.
    /// </summary>
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    /// <summary>
    /// Gates three rows: the External reference code, the External id and the Jalravel matter id,
    /// all with MatterPacket as their parent.
    /// </summary>
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
    /// <summary>
    /// Gates two rows, with different parents: the employee id hangs off UserPacket, while the role
    /// id hangs off UserCategoryPacket.
    /// </summary>
    public required Include_UserCustomFieldDefinition Include_UserCustomFieldDefinition { protected get; init; }
    /// <summary>
    /// Independent of the definition flags; it only controls the two contact category packets
    /// emitted at the end of GetItemsAsync.
    /// </summary>
    public required Include_ContactCategory Include_ContactCategory { protected get; init; }

    /// <summary>
    /// Passes each input straight through as a single output; InputContext is not consulted.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
    {
        yield return Input;
    }

    /// <summary>
    /// As an iterator this runs lazily, so the include flags are read when enumeration starts, not
    /// when the agent is built. With every flag on it yields 15 definitions followed by 2
    /// categories. With only the contact definition flag on it yields 10 definitions and no
    /// categories.
    /// </summary>
    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        // Subject is the display name and Id is the key the definition is stored under. The
        // PracticeEvolve rows map a source name to a separate CustomField key. The External and
        // Jalravel rows use the same value for both. Parent type picks the table whose records
        // carry the field.
        PacketTuple[] Packets =
        [
            // ------------------------------------------
            // PracticeEvolve CFD: ContactPacket
            // ------------------------------------------
            (Include_ContactCustomFieldDefinition.IsEnabled(), PacketStatus.Canonical,       PracticeEvolve_Client_ClientNumber, CustomField_Client_ClientNumber, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketKind.TextLine),
            (Include_ContactCustomFieldDefinition.IsEnabled(), PacketStatus.Canonical,       PracticeEvolve_Supplier_AccountNumber, CustomField_Supplier_AccountNumber, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketKind.TextLine),
            (Include_ContactCustomFieldDefinition.IsEnabled(), PacketStatus.Canonical,       PracticeEvolve_Supplier_BsbCode, CustomField_Supplier_BsbCode, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketKind.TextLine),
            (Include_ContactCustomFieldDefinition.IsEnabled(), PacketStatus.Canonical,       PracticeEvolve_Supplier_AccountName, CustomField_Supplier_AccountName, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketKind.TextLine),
            (Include_ContactCustomFieldDefinition.IsEnabled(), PacketStatus.Canonical,       PracticeEvolve_Supplier_FinancialInstitution, CustomField_Supplier_FinancialInstitution, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketKind.TextLine), 
            (Include_ContactCustomFieldDefinition.IsEnabled(), PacketStatus.Canonical,       PracticeEvolve_Supplier_ReferenceCode, CustomField_Supplier_ReferenceCode, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketKind.TextLine),
            (Include_ContactCustomFieldDefinition.IsEnabled(), PacketStatus.Canonical,       PracticeEvolve_Supplier_TaxFileNumber, CustomField_Supplier_TaxFileNumber, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketKind.TextLine),
            (Include_ContactCustomFieldDefinition.IsEnabled(), PacketStatus.Canonical,       PracticeEvolve_Supplier_BusinessType, CustomField_Supplier_BusinessType, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketKind.TextLine),

            // ------------------------------------------
            // Jalravel CFD: MatterPacket
            // ------------------------------------------
            (Include_MatterCustomFieldDefinition.IsEnabled(), PacketStatus.Canonical,       CustomFieldDefinitionPacketNames.External_ReferenceCode, CustomFieldDefinitionPacketNames.External_ReferenceCode, MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketKind.TextLine),        

            // ------------------------------------------
            // Jalravel CFD: ContactPacket
            // ------------------------------------------
            (Include_MatterCustomFieldDefinition.IsEnabled(), PacketStatus.Supplemental,    CustomFieldDefinitionPacketNames.External_Id, CustomFieldDefinitionPacketNames.External_Id, MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketKind.TextLine),        
            (Include_ContactCustomFieldDefinition.IsEnabled(), PacketStatus.Supplemental,   Jalravel_Id_Client, Jalravel_Id_Client, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketKind.TextLine),        
            (Include_ContactCustomFieldDefinition.IsEnabled(), PacketStatus.Supplemental,   Jalravel_Id_Entity, Jalravel_Id_Entity, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketKind.TextLine),        
            
            // ------------------------------------------
            // Jalravel CFD: MatterPacket
            // ------------------------------------------
            (Include_MatterCustomFieldDefinition.IsEnabled(), PacketStatus.Supplemental,   Jalravel_Id_Matter, Jalravel_Id_Matter, MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketKind.TextLine),

            // ------------------------------------------
            // Jalravel CFD: UserPacket
            // ------------------------------------------
            (Include_UserCustomFieldDefinition.IsEnabled(), PacketStatus.Supplemental,      Jalravel_Id_Employee, Jalravel_Id_Employee, MigrationDbContextTables.UserPacket, CustomFieldDefinitionPacketKind.TextLine),        
            (Include_UserCustomFieldDefinition.IsEnabled(), PacketStatus.Supplemental,      Jalravel_Id_Role, Jalravel_Id_Role, MigrationDbContextTables.UserCategoryPacket, CustomFieldDefinitionPacketKind.TextLine)
        ];

        // Rows are yielded in array order, so the canonical PracticeEvolve contact fields come
        // before the supplemental identifier fields, and disabled rows are skipped silently. The
        // nested Original = { ... } and Parent = { ... } initializers set properties on objects
        // the new Frame already holds rather than assigning new ones. Both must therefore be
        // non-null right after construction.
        foreach ( var (Include, Status, Subject, Id, ParentType, Kind) in Packets )
            if ( Include )
                yield return new Frame<CustomFieldDefinitionPacket>()
                {
                    Original =
                    {
                        Status = Status,
                        Id = Id,
                        Kind = Kind,
                        Subject = Subject,
                        Parent =
                        {
                            Type = ParentType,
                        },
                    },
                }.Create();

        // The category list is built only when this flag is on, and its packets always follow
        // every definition packet.
        if ( Include_ContactCategory.IsEnabled() )
        {
            // Each category uses the same constant for its id and its subject, so the key and the
            // display name always match.
            CategoryTuple[] Categories =
            [
                (ContactCategory_Client, ContactCategory_Client),
                (ContactCategory_Supplier, ContactCategory_Supplier)
            ];

            // Yields exactly two frames, client first and then supplier, relying on the same
            // nested-initializer requirement on Original as the definitions.
            foreach ( var (Id, Subject) in Categories )
                yield return new Frame<ContactCategoryPacket>()
                {
                    Original =
                    {
                        Id = Id,
                        Subject = Subject,
                    },
                }.Create();
        }
    }
}
