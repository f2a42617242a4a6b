/*
 * Loads legacy custom field definitions. ListAsync streams rows through LegacyParser.ListAsync,
 * and Parser maps each row's columns onto a CustomFieldDefinition. The numeric Parent_Type column
 * becomes a CustomFieldParentType through CustomFieldParentTypes.Parse. Creation and update times
 * are read with the context's ESIParseDateTime.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;


namespace UniversalMigrator.Extract.ValmeRa.Legacy;

static class CustomFieldParentTypes
{
    /// <summary>
    /// Maps stored codes 0 to 4 to their parent types; any other number becomes Unknown instead of
    /// throwing, so 7 or -1 both yield Unknown.
    /// </summary>
    public static CustomFieldParentType Parse(long Input) => Input switch
    {
        0 => CustomFieldParentType.All,
        1 => CustomFieldParentType.Matter,
        2 => CustomFieldParentType.Contact,
        3 => CustomFieldParentType.Vendor,
        4 => CustomFieldParentType.System,
        _ => CustomFieldParentType.Unknown,
    };
}

internal record CustomFieldDefinition : LegacyBase
{
    public required CustomFieldParentType CustomFieldParentType { get; init; }
    public required string ReferenceCode { get; init; }
    public required string Subject { get; init; }
    public required bool IsActive { get; init; }
    public required bool IsSystem { get; init; }
    public required long Created_ByUserid { get; init; }
    /// <summary>
    /// Both timestamps are nullable, so a record can carry a missing time.
    /// </summary>
    public required DateTime? Created_At { get; init; }
    public required DateTime? Updated_At { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
      base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject);

    /// <summary>
    /// Columns are read by literal names such as Code, Name, Is_System, ByUser, AtDate and
    /// LAST_UPDATED_DATETIME, because they differ from the property names.
    /// </summary>
    static CustomFieldDefinition Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(),
        CustomFieldParentType = CustomFieldParentTypes.Parse(Context.TryParseLong("Parent_Type")),
        ReferenceCode = Context.TryParseString("Code", true),
        Subject = Context.TryParseString("Name", true),
        IsActive = Context.IsActive(),
        IsSystem = Context.TryParseBool("Is_System"),
        Created_ByUserid = Context.TryParseLong("ByUser"),
        Created_At = Context.ESIParseDateTime("AtDate"),
        Updated_At = Context.ESIParseDateTime("LAST_UPDATED_DATETIME")
    };

    public static async IAsyncEnumerable<CustomFieldDefinition> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, [EnumeratorCancellation] CancellationToken Token = default)
    {
        var sql = "";
        await foreach (var CustomFieldDefinition in LegacyParser.ListAsync<UniversalMigrator.Extract.ValmeRa.Legacy.CustomFieldDefinition>(ConnectionString, ConnectionType, Parser, sql, Token))
            yield return CustomFieldDefinition;
    }
}
