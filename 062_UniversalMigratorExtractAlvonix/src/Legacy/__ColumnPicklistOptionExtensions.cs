using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

internal static class __ColumnPicklistOptionExtensions
{
    /// <summary>
    /// The Cerenade database holds a grid of <see cref="ColumnPicklistOption"/> records,
    /// each specifying what kind of custom field to create.
    /// This function translates the option into a custom field type defined by the <see cref="CustomFieldDefinitionPacketKind"/> class.
    /// </summary>
    public static string Get_CustomFieldDefinition_FieldType(this ColumnPicklistOption This)
    {
        // Any option not matched below, including a null one, falls back to a single-line text
        // field.
        string FieldType = CustomFieldDefinitionPacketKind.TextLine;

        if (This.Is("ChkString"))
            FieldType = CustomFieldDefinitionPacketKind.TextLine;
        else if (This.Is("ChkNum"))
            FieldType = CustomFieldDefinitionPacketKind.Number;
        else if (This.Is("ChkDate"))
            FieldType = CustomFieldDefinitionPacketKind.Date;
        else if (This.Is("ChkCheckBox"))
            FieldType = CustomFieldDefinitionPacketKind.CheckBox;
        else if (This.Is("ChkPriValue"))
            FieldType = MigrationDbContextTables.CustomFieldPresetPacket; //corresponds with the Kind on CustomFieldPresetPacket
        else if (This.Is("ChkTableRow"))
            FieldType = CustomFieldDefinitionPacketKind.TextArea;

        return FieldType;
    }

    public static
    bool Is_MatterStatus_Open(this ColumnPicklistOption This)
    {
        return This.Is("Online");
    }

    public static bool Is_ContactType_Person(this ColumnPicklistOption This)
    {
        return This.Is("Person");
    }

    public static bool Is_ContactType_Company(this ColumnPicklistOption This)
    {
        return This.Is("Company");
    }

    public static bool Is_UserType_Attorney(this ColumnPicklistOption This)
    {
        return This.Is("Attorney");
    }


    public static bool Is(this ColumnPicklistOption This, params string[] Values)
    {
        bool Result = default;

        // A null option never matches, so every Is_* helper returns false for it.
        if (This is not null)
        {
            Result = This.Subject.AsText().Equals(Values);
        }

        return Result;
    }
}
