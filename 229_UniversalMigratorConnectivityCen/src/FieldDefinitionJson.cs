/*
 * Models field definitions read from JSON and matches them to the migrator's own field
 * definitions. FindField tries table and field ids first and falls back to the label.
 * FieldDefinitions builds comma-joined ids with the child first and the parent second, the order
 * SplitFieldId reads back.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

public record FieldDefinitionJson : JsonBase, IHasId<string>
{
    /// <summary>
    /// The JSON name FieldId maps to this string Id, while the long FieldId property below is read
    /// from ItemType.
    /// </summary>
    [JsonPropertyName("FieldId")]
    public string Id { get; init; } = string.Empty;

    public object? Value { get; init; } = null;

    public string Description { get; init; } = string.Empty;

    public object? DisplayValue { get; init; } = null;

    public FieldDefinitionDataType DataType { get; init; } = FieldDefinitionDataType.Text;

    public bool CanEdit { get; init; } = false;

    public bool CanView { get; init; } = false;

    /// <summary>
    /// MTab id for dropdown lists
    /// </summary>
    [JsonPropertyName("LookupType")]
    public long DataType_IsLookup_ObjectDefinitionId { get; init; } = 0;

    [JsonPropertyName("ObjectType")]
    public long ObjectDefinitionId { get; init; } = 0;

    [JsonPropertyName("ItemType")]
    public long FieldId { get; init; } = 0;

    public string Label { get; init; } = string.Empty;

    public bool IsRequired { get; init; } = false;

    public string LookupId { get; init; } = string.Empty;

    public object? LookupName { get; init; } = null;

    public ImmutableArray<OptionDefinitionJson>? DropDownValues { get; init; } = null;

    public long TaggingType { get; init; } = 0;

    public long HighlightTagType { get; init; } = 0;

    public bool IsHTMLEditor { get; init; } = false;

    public object? DisplayFormat { get; init; } = null;

    public bool IsAutoIncrement { get; init; } = false;

    public long AutoIncrementLength { get; init; } = 0;

    public long AutoIncrementCurrentMax { get; init; } = 0;

    public long AutoIncrementAmount { get; init; } = 0;

    /// <summary>
    /// The postfix shows the option count only when dropdown values exist, and the lookup id only
    /// when it is nonzero.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Id.Add(Id)
        .Type.Add(DataType)
        .Data.Add(Label)
        .Postfix.If(DropDownValues.EmptyIfNull().Any(), Then => Then.AddCount(DropDownValues))
        .Postfix.If(DataType_IsLookup_ObjectDefinitionId != 0, Then => Then.AddExpression(DataType_IsLookup_ObjectDefinitionId))
        .Status.IsRequired(IsRequired);

    /// <summary>
    /// Splits on commas and drops empty entries, then takes the child id from the first piece and
    /// the parent id from the pieces after it, so a single-piece input gives no parent id.
    /// </summary>
    public static (string ParentId, string ChildId) SplitFieldId(string Input)
    {
        string[] Pieces = Input.Coalesce().SplitComma(StringSplitOptions.RemoveEmptyEntries);
        string ChildId = Pieces.Skip(0).Coalesce();
        string ParentId = Pieces.Skip(1).Coalesce();

        return (ParentId, ChildId);
    }

    /// <summary>
    /// True when the parent part returned by SplitFieldId is not blank.
    /// </summary>
    public static bool HasParentId(string Input) =>
        SplitFieldId(Input).ParentId.IsNotBlank();
}

public static class FieldDefinitionJsonExtensions
{
    /// <summary>
    /// Picks a field from the definition's field set with GetField and returns null if there is
    /// none; otherwise it searches with the definition's Id as the table id.
    /// </summary>
    public static FieldDefinitionJson? FindField<TFieldSet>(this IEnumerable<FieldDefinitionJson> This, DefaultObjectDefinition<TFieldSet> Definition, Func<TFieldSet, DefaultFieldDefinition?> GetField)
        where TFieldSet : FieldSet<DefaultFieldDefinition, DefaultOptionDefinition>
    {
        FieldDefinitionJson? Json = null;

        long Id = Definition.Id;

        DefaultFieldDefinition? Potential = GetField(Definition.Fields);

        if (Potential is not null)
        {
            Json = This.FindField(Id, Potential);
        }

        return Json;
    }

    /// <summary>
    /// Returns the first entry whose ObjectDefinitionId and FieldId both match, or else the first
    /// whose label text equals the field's label. With a null TableId the id test never matches, so
    /// the label alone decides.
    /// </summary>
    public static FieldDefinitionJson? FindField(this IEnumerable<FieldDefinitionJson> This, long? TableId, DefaultFieldDefinition PotentialField)
    {
        FieldDefinitionJson? Json = null;

        if (PotentialField is DefaultFieldDefinition Field)
        {
            long FieldId = Field.FieldId;

            Json = This.Where(x => x.ObjectDefinitionId == TableId && x.FieldId == FieldId).
                FirstOrDefault() ??
                This.Where(x => x.Label.AsText().Equals(Field.Label)).
                FirstOrDefault();
        }

        return Json;
    }
}
public static class FieldDefinitions
{
    public static string FieldId(FieldDefinitionJson Parent, FieldDefinitionJson? ChildId = null) => FieldId(Parent?.Id, ChildId?.Id);

    /// <summary>
    /// Returns empty when ParentId is blank, even if a child id is given; otherwise it drops blank
    /// ids and joins the child and then the parent with commas.
    /// </summary>
    public static string FieldId(string ParentId, string? ChildId = null)
    {
        string JoinFieldId = string.Empty;

        if (ParentId.IsNotBlank())
        {
            JoinFieldId = new string?[] { ChildId, ParentId }.WhereIsNotBlank().JoinComma(1);
        }

        return JoinFieldId;
    }

    public static string ChildFieldId(FieldDefinitionJson Parent, FieldDefinitionJson? ChildId = null) => ChildFieldId(Parent?.Id, ChildId?.Id);

    /// <summary>
    /// Unlike FieldId, this needs both ids, so a parent alone gives an empty string.
    /// </summary>
    public static string ChildFieldId(string ParentId, string? ChildId = null)
    {
        string JoinFieldId = string.Empty;

        if (ParentId.IsNotBlank() && ChildId.IsNotBlank())
        {
            JoinFieldId = FieldId(ParentId, ChildId);
        }

        return JoinFieldId;
    }
}
