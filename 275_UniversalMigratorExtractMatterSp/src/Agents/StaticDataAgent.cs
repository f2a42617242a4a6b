/*
 * Supplies a fixed list of custom field definitions for contacts and matters rather than reading
 * them from a source query. GetItemsAsync walks a hard-coded table of (Type, Name, ItemUID, Kind)
 * entries. It keeps only those whose parent table is accepted by one of the two injected include
 * filters, and wraps each kept entry in a CustomFieldDefinitionPacket frame with an id from
 * AgentExtensions.GetStaticCustomFieldDefinitionId. ConvertItemAsync passes every produced item on
 * unchanged, so the frames built in GetItemsAsync are the agent's output. The two include
 * properties must be set when the agent is constructed, because GetItemsAsync reads both for every
 * entry.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MatterSphere.Agents.Matters;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MatterSphere.Agents;


/// <summary>
/// The input type is object because the items come from GetItemsAsync's table and need no typed
/// conversion.
/// </summary>
internal class StaticDataAgent : Agent<object, Include_Any>
{
    /// <summary>
    /// Filter consulted for every table entry in GetItemsAsync; being required, it must be given in
    /// the object initializer, so it is set before any enumeration.
    /// </summary>
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition
    {
        // A protected getter lets only this class and derived agents read the filter; outside code
        // can set it but not read it back.
        protected get;
        // Init-only, so the filter cannot be swapped after construction while an enumeration is in
        // progress.
        init;
    }
    /// <summary>
    /// Second filter checked alongside the contact one; an entry survives if either filter accepts
    /// its parent table, whatever that table is.
    /// </summary>
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition
    {
        // Readable only from this class and derived agents, matching the contact filter's
        // accessibility.
        protected get;
        // Init-only, like the contact filter, so both filters stay fixed for the agent's lifetime.
        init;
    }

    /// <summary>
    /// Identity conversion: each item from GetItemsAsync becomes exactly one output item, and
    /// InputContext is not consulted.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        object Input,
        QueryExtractorInputContext InputContext
    )
    {
        // The same object reference is passed on, so downstream stages receive the result of
        // Frame.Create() exactly as GetItemsAsync produced it.
        yield return Input;
    }

    /// <summary>
    /// The EnumeratorCancellation attribute lets a token supplied through WithCancellation on the
    /// returned async enumerable reach this parameter.
    /// </summary>
    protected override async IAsyncEnumerable<object> GetItemsAsync(
        [EnumeratorCancellation] CancellationToken Token
    )
    {
        // Contact entries come first and matter entries follow, and definitions are yielded in
        // this order. Kind holds either a basic field kind or a table name; because both appear in
        // one array, they share a single inferred tuple element type. A table name as Kind marks a
        // field whose value points at a row of that table, as the Lookup comments indicate.
        // ItemUID is null for most entries. Spouse_Name and IdentificationMethod each appear twice
        // with ItemUID 1 and 2; both copies share Type and Name and differ only in that number.
        // The table holds 32 contact entries and 12 matter entries, 44 in all.
        var Properties = new[]
        {
            //Contact
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Special_Note,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.TextArea
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Billing_Note,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.TextArea
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Name_Nickname,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.TextLine
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.PrimaryPointOfContact,
                ItemUID: default(long?),
                Kind: MigrationDbContextTables.ContactPacket //Lookup
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.ReferredBy,
                ItemUID: default(long?),
                Kind: MigrationDbContextTables.ContactPacket //Lookup
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.SourcedBy,
                ItemUID: default(long?),
                Kind: MigrationDbContextTables.UserPacket
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Secretary_Name,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.TextLine
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Company_RegistrationName,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.TextLine
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Company_RegistrationNumber,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.TextLine
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Company_VatNumber,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.TextLine
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Company_BusinessActivity,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.TextArea
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Company_EmployeeCount,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.Number
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Company_BranchCount,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.Number
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Company_IncorporationDate,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.DateTime
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Name_Maiden,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.TextLine
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Birth_Date,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.Date
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Birth_Place,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.TextLine
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Death_Date,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.Date
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Religion,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.TextLine
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Nationality,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.TextLine
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.NationalInsuranceNumber,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.TextLine
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Spouse_Name,
                ItemUID: 1,
                Kind: CustomFieldDefinitionPacketKind.TextLine
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Spouse_Name,
                ItemUID: 2,
                Kind: CustomFieldDefinitionPacketKind.TextLine
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Custom_Status,
                ItemUID: default(long?),
                Kind: MigrationDbContextTables.CustomFieldPresetPacket
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Marketing_Source,
                ItemUID: default(long?),
                Kind: MigrationDbContextTables.CustomFieldPresetPacket
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.IdentificationMethod,
                ItemUID: 1,
                Kind: MigrationDbContextTables.CustomFieldPresetPacket
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.IdentificationMethod,
                ItemUID: 2,
                Kind: MigrationDbContextTables.CustomFieldPresetPacket
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Company_Type,
                ItemUID: default(long?),
                Kind: MigrationDbContextTables.CustomFieldPresetPacket
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Marriage_Status,
                ItemUID: default(long?),
                Kind: MigrationDbContextTables.CustomFieldPresetPacket
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Occupation,
                ItemUID: default(long?),
                Kind: MigrationDbContextTables.CustomFieldPresetPacket
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Gender,
                ItemUID: default(long?),
                Kind: MigrationDbContextTables.CustomFieldPresetPacket
            ),
            (
                Type: MigrationDbContextTables.ContactPacket,
                Name: CustomFieldDefinitionPacketNames.Medical_Disability_Type,
                ItemUID: default(long?),
                Kind: MigrationDbContextTables.CustomFieldPresetPacket
            ),

            //Matter
            (
                Type: MigrationDbContextTables.MatterPacket,
                Name: CustomFieldDefinitionPacketNames.Special_Note,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.TextArea
            ),
            (
                Type: MigrationDbContextTables.MatterPacket,
                Name: CustomFieldDefinitionPacketNames.Billing_Note,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.TextArea
            ),
            (
                Type: MigrationDbContextTables.MatterPacket,
                Name: CustomFieldDefinitionPacketNames.ConflcitCheck_Note,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.TextArea
            ),
            (
                Type: MigrationDbContextTables.MatterPacket,
                Name: CustomFieldDefinitionPacketNames.External_Note,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.TextArea
            ),
            (
                Type: MigrationDbContextTables.MatterPacket,
                Name: CustomFieldDefinitionPacketNames.Name_Nickname,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.TextLine
            ),
            (
                Type: MigrationDbContextTables.MatterPacket,
                Name: CustomFieldDefinitionPacketNames.ReferredBy,
                ItemUID: default(long?),
                Kind: MigrationDbContextTables.ContactPacket
            ),
            (
                Type: MigrationDbContextTables.MatterPacket,
                Name: CustomFieldDefinitionPacketNames.SourcedBy,
                ItemUID: default(long?),
                Kind: MigrationDbContextTables.UserPacket
            ),
            (
                Type: MigrationDbContextTables.MatterPacket,
                Name: CustomFieldDefinitionPacketNames.Custom_Status,
                ItemUID: default(long?),
                Kind: MigrationDbContextTables.CustomFieldPresetPacket
            ),
            (
                Type: MigrationDbContextTables.MatterPacket,
                Name: CustomFieldDefinitionPacketNames.Marketing_Source,
                ItemUID: default(long?),
                Kind: MigrationDbContextTables.CustomFieldPresetPacket
            ),
            (
                Type: MigrationDbContextTables.MatterPacket,
                Name: CustomFieldDefinitionPacketNames.Archive_Date,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.DateTime
            ),
            (
                Type: MigrationDbContextTables.MatterPacket,
                Name: CustomFieldDefinitionPacketNames.Archive_ReferenceCode,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.TextLine
            ),
            (
                Type: MigrationDbContextTables.MatterPacket,
                Name: CustomFieldDefinitionPacketNames.Destroyed_At,
                ItemUID: default(long?),
                Kind: CustomFieldDefinitionPacketKind.DateTime
            ),
        };

        // Deconstructing each tuple gives the four values used below; nothing else is carried
        // between iterations, so entries are handled independently.
        foreach (var (Type, Name, ItemUID, Kind) in Properties)
        {
            //Filter on custom field type (Contact vs. Matter)
            if (
                !(
                    Include_ContactCustomFieldDefinition.Includes_Parent(Type)
                    || Include_MatterCustomFieldDefinition.Includes_Parent(Type)
                )
            )
                continue;

            // The nested initializers use no new, so they set properties on the Original object
            // the frame already holds and on that object's Parent. This depends on Frame creating
            // both objects itself.
            var customFieldDefinitionPacketFrame = new Frame<CustomFieldDefinitionPacket>
            {
                Original =
                {
                    Id = AgentExtensions.GetStaticCustomFieldDefinitionId(Type, Name, ItemUID),
                    Kind = Kind,
                    Subject = Name,
                    Parent =
                    {
                        Type = Type,
                    },
                },
            };
            // The value returned by Create is yielded, not the frame itself, and ConvertItemAsync
            // later hands it on without change.
            yield return customFieldDefinitionPacketFrame.Create();
        }
    }
}
