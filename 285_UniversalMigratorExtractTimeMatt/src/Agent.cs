/*
 * Streams rows of one type from a legacy database and gives derived agents helpers that turn staff
 * user names and initials into ids, build ids for custom field definitions and choose packet kinds
 * for field types. GetItemsAsync lists TData rows from LegacyDb. The name and initials helpers
 * look up StaffUsers, so both required properties must be set at init. Custom field ids join parts
 * taken from the root, tab, area and column views and their definitions through Frame.AggregateId.
 * GetFieldType maps a legacy data type to a kind, and a lookup type can replace a plain text kind.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using App.Text;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeMatters;

internal abstract class Agent<TData, TOptions>
    : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions: class
{
    /// <summary>
    /// These key names are static, so each closed generic type reads them once from the string
    /// table and shares them with all its agents.
    /// </summary>
    protected static string PcLaw_Activity_Id { get; } = StringTable.CachedString17();
    protected static string PcLaw_Contact_Id { get; } = StringTable.CachedString18();
    protected static string PCLaw_Contact_ReferenceCode { get; } = StringTable.CachedString19();
    protected static string PcLaw_Matter_Id { get; } = StringTable.CachedString20();
    protected static string PcLaw_Matter_ReferenceCode { get; } = StringTable.CachedString21();
    public required StaffUserCache StaffUsers { protected get; init; }
    public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }
    public required LegacyDatabase LegacyDb { protected get; init; }
    /// <summary>
    /// A user name with no match is returned unchanged as its own id.
    /// </summary>
    /// <summary>
    /// A fresh id part, for records that the legacy row gives no id of their own.
    /// </summary>
    protected static string NewGuid() => Guid.NewGuid().ToString("N");

    protected string UserName_to_Id(string Input) => UserName_to_Id(Input, Input);
    /// <summary>
    /// Each element is mapped on its own, so order and count match the input.
    /// </summary>
    protected ImmutableArray<string> Initials_to_Ids(ImmutableArray<string> Input) =>
        Input.Select<string, string>(Initials_to_Id).ToImmutableArray();
    /// <summary>
    /// The array is collapsed with Coalesce before the lookup, and that value is also the fallback.
    /// </summary>
    protected string Initials_to_Id(ImmutableArray<string> Input) =>
        Initials_to_Id(Input.Coalesce());
    protected string Initials_to_Id(string Input) =>
        Initials_to_Id(Input, Input);
    /// <summary>
    /// Both lookups share the same string-table fallback. Blank results are then dropped, and
    /// Coalesce picks from the rest, with the user name result listed first.
    /// </summary>
    protected string UserNameOrInitials_to_Id(string UserName, string Initials) =>
    new string[]
    {
        UserName_to_Id(UserName, StringTable.CachedString14()),
        Initials_to_Id(Initials, StringTable.CachedString14())
    }.WhereIsNotBlank().Coalesce();
    /// <summary>
    /// The first staff user under the key supplies the id. With no match or a null id, the
    /// coalesced Default is returned.
    /// </summary>
    protected string UserName_to_Id(string UserName, string Default) =>
        StaffUsers.ByUserName[UserName.Coalesce()].FirstOrDefault()?.Id ?? Default.Coalesce();
    protected string Initials_to_Id(string Initials, string Default) =>
        StaffUsers.ByInitials[Initials.Coalesce()].FirstOrDefault()?.Id ?? Default.Coalesce();
    /// <summary>
    /// The cast exposes ListAsync on the legacy database, and rows are streamed with the caller's
    /// token.
    /// </summary>
    protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) =>
        ((PolymorphicDatabaseBase)LegacyDb).ListAsync<TData>(Token);
    /// <summary>
    /// Each CustomPart overload yields exactly one part of a definition id.
    /// </summary>
    protected static IEnumerable<string> CustomPart(CustomFieldView Input)
    {
        yield return Input.Code;
    }
    protected static IEnumerable<string> CustomPart(TabView Input)
    {
        yield return $"{StringTable.CachedString390()}{Input.Schema.TabNumber}";
    }
    protected static IEnumerable<string> CustomPart(AreaView Input)
    {
        // A null Definition leaves the label empty in the text, and the area number still
        // separates one area from another.
        yield return $"{StringTable.CachedString391()}{Input.GetSchema().AreaNumber}{StringTable.CachedString392()}{Input.Definition?.Label}{StringTable.CachedString393()}";
    }
    protected static IEnumerable<string> CustomPart(CustomColumnView Input)
    {
        yield return $"{StringTable.CachedString394()}{Input.Schema.FieldNumber}{StringTable.CachedString392()}{Input.Definition?.Label}{StringTable.CachedString393()}";
    }
    protected static IEnumerable<string> CustomPart(params CustomFieldDefinition[] Definitions)
    {
        // Null definitions give a null record type and are dropped with blank ones, so the first
        // non-blank record type is kept.
        var Part = Definitions.Select(x => x?.RecordType).WhereIsNotBlank().Coalesce();
        yield return Part;
    }
    /// <summary>
    /// Text and link ids differ only in the final tag, so one column gets a separate definition id
    /// for each use.
    /// </summary>
    protected static string TextCustomFieldDefinitionId(CustomFieldView Root, TabView Tab,
        AreaView Area, CustomColumnView Column)
        => CustomFieldDefinitionId(Root, Tab, Area, Column, StringTable.CachedString15());
    protected static string LinkCustomFieldDefinitionId(CustomFieldView Root, TabView Tab,
        AreaView Area, CustomColumnView Column)
        => CustomFieldDefinitionId(Root, Tab, Area, Column, StringTable.CachedString16());
    private static string CustomFieldDefinitionId(CustomFieldView Root, TabView Tab,
        AreaView Area, CustomColumnView Column, string Tag)
    {
        // Parts go in a fixed order: record type, root, tab, area, column, tag. The same views
        // therefore always give the same id.
        List<string> Parts = [];
        Parts.Add(CustomPart(Tab.Definition, Area.Definition, Column.Definition));
        Parts.Add(CustomPart(Root));
        Parts.Add(CustomPart(Tab));
        Parts.Add(CustomPart(Area));
        Parts.Add(CustomPart(Column));
        Parts.Add(Tag);
        return Frame.AggregateId(Parts);
    }
    /// <summary>
    /// This area-level id leaves out the column and tag parts, so it cannot equal an id built for a
    /// column.
    /// </summary>
    protected static string CustomFieldDefinitionId(CustomFieldView Root, TabView Tab, AreaView Area)
    {
        List<string> Parts = [];
        Parts.Add(CustomPart(Tab.Definition, Area.Definition));
        Parts.Add(CustomPart(Root));
        Parts.Add(CustomPart(Tab));
        Parts.Add(CustomPart(Area));
        return Frame.AggregateId(Parts);
    }
    protected static string GetFieldType(FieldDataType Input, PropertyConfigLookupType? LookupType)
    {
        var FieldType = Input switch
        {
            FieldDataType.EmailAddress => CustomFieldDefinitionPacketKind.EmailAddress,
            FieldDataType.FaxNumber => CustomFieldDefinitionPacketKind.FaxNumber,
            FieldDataType.PhoneNumber => CustomFieldDefinitionPacketKind.PhoneNumber,
            FieldDataType.WebAddress => CustomFieldDefinitionPacketKind.WebAddress,
            FieldDataType.ZipCode => CustomFieldDefinitionPacketKind.TextLine,
            FieldDataType.Checkbox => CustomFieldDefinitionPacketKind.CheckBox,
            FieldDataType.Date => CustomFieldDefinitionPacketKind.Date,
            FieldDataType.Money => CustomFieldDefinitionPacketKind.Money,
            FieldDataType.Number => CustomFieldDefinitionPacketKind.Number,
            FieldDataType.SocialSecurityNumber => CustomFieldDefinitionPacketKind.TextLine,
            FieldDataType.Text => CustomFieldDefinitionPacketKind.TextLine,
            FieldDataType.Time => CustomFieldDefinitionPacketKind.Time,
            _ => CustomFieldDefinitionPacketKind.TextLine
        };
        // Only a text kind can be replaced. For example, Text with Contact becomes ContactPacket,
        // while Date with Contact stays Date. A null LookupType also enters this branch, but its
        // switch falls to the default arm and keeps TextLine.
        if (FieldType == CustomFieldDefinitionPacketKind.TextLine && LookupType != PropertyConfigLookupType.None)
        {
            FieldType = LookupType switch
            {
                PropertyConfigLookupType.User => MigrationDbContextTables.UserPacket,
                PropertyConfigLookupType.Staff => MigrationDbContextTables.UserPacket,
                PropertyConfigLookupType.Contact => MigrationDbContextTables.ContactPacket,
                PropertyConfigLookupType.Matter => MigrationDbContextTables.MatterPacket,
                _ => FieldType
            };
        }
        return FieldType;
    }
}
