/*
 * Defines the JSON record shapes for object definitions, object instances, option definitions and
 * result sets, plus extension methods that read typed values out of an object instance's fields.
 * Every reader funnels through TryGetField, which builds a lookup key from a parent and optional
 * child field id with FieldDefinitions.FieldId and looks it up in the instance's Fields
 * dictionary. The raw DataValue string is then parsed into the requested type. Overloads that take
 * field definitions only pass their Id values on to the string-id overloads.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;
using CYNOVIA.Clio.Entities.Json;

namespace UniversalMigrator.Connectivity.CenterBase;

public record ObjectDefinitionJson : IdRecord<long>
{
    public string Name { get; init; }
    
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) 
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}

public record ObjectInstanceJson : JsonBase, IHasId<string>
{
    /// <summary>
    /// Only a default: a value present in the JSON replaces this fresh version 7 GUID string.
    /// </summary>
    public string ObjectId { get; init; } = Guid.CreateVersion7().ToString();
    public long ObjectType { get; init; }
    public long SubType { get; init; }
    public string Name { get; init; }
    public bool Inactive { get; init; }
    public string ParentObjectId { get; init; }
    /// <summary>
    /// The JSON carries the fields as a list, but they are held as a dictionary so TryGetField can
    /// find one by key directly.
    /// </summary>
    [JsonConverter(typeof(ListToDictionaryJsonConverter<string, FieldInstanceJson>))]
    public ImmutableDictionary<string, FieldInstanceJson> Fields { get; init; }
    public ImmutableArray<object>? AdditionalProperties { get; init; }
    
    /// <summary>
    /// Satisfies IHasId so the object id serves as the record's identity.
    /// </summary>
    public string Id => ObjectId;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) 
        => base.GetDebuggerDisplayBuilder(Builder).Id.Add(ObjectId).Type.Add(ObjectType).Data.Add(Name).Status.IsNotEnabled(Inactive);
}

public static class FieldInstanceJsonExtensions
{
    extension(ObjectInstanceJson This)
    {
        // Returns null when the field is missing, its value is blank, or both definitions are
        // null. Otherwise the definition's DataType picks the parser. For example, ParentField
        // with DataType Date and no ChildField turns a date-time string into a DateOnly. Unlisted
        // types return the raw string.
        public object? TryGetValue(FieldDefinitionJson? ParentField, FieldDefinitionJson? ChildField = null)
        {
            object? Result = null;
            var Value = This.TryGetString(ParentField, ChildField);
            if (Value.IsNotBlank())
            {
                // The child is listed first, so its data type overrides the parent's when both are
                // given.
                var Definition = new[] { ChildField, ParentField }.WhereIsNotNull().FirstOrDefault();
                if (Definition != null)
                {
                    if (Definition.DataType == FieldDefinitionDataType.YesNo)
                        Result = Value.Parse().AsBool().TryGetValue();
                    else if (Definition.DataType == FieldDefinitionDataType.Date)
                        Result = Value.Parse().AsDateTime().TryGetValue()?.ToDateOnly();
                    else if (Definition.DataType == FieldDefinitionDataType.DateTime)
                        Result = Value.Parse().AsDateTime().TryGetValue();
                    else if (Definition.DataType == FieldDefinitionDataType.Numeric)
                        Result = Value.Parse().AsDouble().TryGetValue();
                    else
                        Result = Value;
                }
            }
            return Result;
        }
        
        // A null definition becomes a null id, which ends up as a null result in TryGetField.
        public DateTime? TryGetDateTime(FieldDefinitionJson? ParentField, FieldDefinitionJson? ChildField = null) => This.TryGetDateTime(ParentField?.Id, ChildField?.Id);
        public DateTime? TryGetDateTime(string ParentField, string? ChildField = null) => This.TryGetString(ParentField, ChildField).Parse().AsDateTime().TryGetValue();
        public DateTimeOffset? TryGetDateTimeOffset(FieldDefinitionJson? ParentField, FieldDefinitionJson? ChildField = null) => This.TryGetDateTimeOffset(ParentField?.Id, ChildField?.Id);
        public DateTimeOffset? TryGetDateTimeOffset(string ParentField, string? ChildField = null) => This.TryGetString(ParentField, ChildField).Parse().AsDateTimeOffset().TryGetValue();
        public decimal? TryGetDecimal(FieldDefinitionJson? ParentField, FieldDefinitionJson? ChildField = null) => This.TryGetDecimal(ParentField?.Id, ChildField?.Id);
        public decimal? TryGetDecimal(string ParentField, string? ChildField = null) => This.TryGetString(ParentField, ChildField).Parse().AsDecimal().TryGetValue();
        public long? TryGetLong(FieldDefinitionJson? ParentField, FieldDefinitionJson? ChildField = null) => This.TryGetLong(ParentField?.Id, ChildField?.Id);
        public long? TryGetLong(string ParentField, string? ChildField = null) => This.TryGetString(ParentField, ChildField).Parse().AsLong().TryGetValue();
        public bool? TryGetIsActive(FieldDefinitionJson? ParentField, FieldDefinitionJson? ChildField = null) => This.TryGetIsActive(ParentField?.Id, ChildField?.Id);
        // Yields null only when the field or its DataValue is null. Otherwise the result is true
        // only for exact text "Checked", and false for anything else, including an empty string.
        public bool? TryGetIsActive(string ParentField, string? ChildField = null)
        {
            bool? Result = null;
            var Value = This.TryGetString(ParentField, ChildField);
            if (Value != null)
                Result = Value.AsText().Equals("Checked") ? true : false;
            return Result;
        }
        public bool? TryGetBool(FieldDefinitionJson? ParentField, FieldDefinitionJson? ChildField = null) => This.TryGetBool(ParentField?.Id, ChildField?.Id);
        public bool? TryGetBool(string ParentField, string? ChildField = null) => This.TryGetString(ParentField, ChildField).Parse().AsBool().TryGetValue();
        public string? TryGetString(FieldDefinitionJson? ParentField, FieldDefinitionJson? ChildField = null) => This.TryGetString(ParentField?.Id, ChildField?.Id);
        // DataValue is the raw text every typed getter parses, so a missing field gives null
        // before any parsing happens.
        public string? TryGetString(string ParentField, string? ChildField = null) => This.TryGetField(ParentField, ChildField)?.DataValue;

        public FieldInstanceJson? TryGetField(FieldDefinitionJson? ParentField, FieldDefinitionJson? ChildField) => This.TryGetField(ParentField?.Id, ChildField?.Id);
        // Returns null when the instance or its Fields is null, when the composed key is null or
        // blank, or when the key is absent.
        public FieldInstanceJson? TryGetField(string ParentField, string? ChildField = null)
        {
            FieldInstanceJson? Result = null;
            var Fields = This?.Fields; 
            if (Fields != null)
            {
                // The dictionary is keyed by this composed form, so passing a bare parent id alone
                // can differ from passing it with a child.
                var FieldKey = FieldDefinitions.FieldId(ParentField, ChildField);
                if (FieldKey != null && FieldKey.IsNotBlank())
                    if (Fields.TryGetValue(FieldKey, out var Field))
                        Result = Field;
            }
            return Result;
        }
    }
}

public record OptionDefinitionJson : KeyValueJson
{
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);
}

public static class OptionDefinitionJsonExtensions
{
    extension(OptionDefinitionJson This)
    {
        // Compares the option's Key, rendered as text, with Value, and returns false when either
        // side is null rather than throwing.
        public bool IsValue(string Value)
        {
            var Result = false;
            var Key = (This?.Key)?.AsText();
            if (Key != null && Value != null) Result = Key.Equals(Value);
            return Result;
        }
    }
}

public record ResultSetJson : IdRecord<string>
{
    public int Count { get; init; }
}

internal record ListResultsJson : JsonBase, IHasId<string>
{
    /// <summary>
    /// Defaults to a new version 7 GUID string unless the JSON supplies one.
    /// </summary>
    public string ResultsId { get; init; } = Guid.CreateVersion7().ToString();
    public int RowCount { get; init; }
    public bool WasLimited { get; init; }

    /// <summary>
    /// Implemented explicitly, so Id is only reachable through the IHasId interface and ResultsId
    /// stays the public name.
    /// </summary>
    string IHasId<string>.Id => ResultsId;
    
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) 
        => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(ResultsId)
            .Data.AddExpression(RowCount, $"{nameof(RowCount)}")
            .Postfix.AddExpression(WasLimited, $"{nameof(WasLimited)}");
}

internal record QueryResultsJson : JsonBase, IHasId<string>
{
    public string ResultSetId { get; init; } = Guid.CreateVersion7().ToString();
    public int ResultsCount { get; init; }

    /// <summary>
    /// Explicit implementation, so callers see ResultSetId directly and Id only through IHasId.
    /// </summary>
    string IHasId<string>.Id => ResultSetId;
    
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) 
        => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(ResultSetId)
            .Data.AddExpression(ResultsCount, $"{nameof(ResultsCount)}");
}
