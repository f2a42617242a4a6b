/*
 * Holds the records that deserialized JSON resource payloads are read into, along with the
 * converter and name map that turn a generic resource into its specific record.
 * DynamicJsonConverter reads each object once as a plain DynamicJson to learn its Type. It then
 * looks that name up in DynamicJsonTypeMap.NameToType and reads the same JSON again as the mapped
 * record. Attribute and relationship records add named fields, some renamed to hyphenated JSON
 * keys. Every record spells out ToString, PrintMembers, Equals, GetHashCode and a copy constructor
 * that chain to the base record, so printing, comparison and `with` copies cover the whole
 * inheritance chain.
 */
#pragma warning disable
using System.Collections.Frozen;
using System.Collections.Immutable;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Yapp;

/// <summary>
/// Base for relationship records; it adds no fields, and every override here only forwards to
/// JsonRecord, so subclasses such as EventCategoryJsonRelationships carry the actual links.
/// </summary>
public record DynamicJsonRelationships :  JsonRecord
{
    /// <inheritdoc />
    protected override Type EqualityContract => typeof(DynamicJsonRelationships);
    /// <inheritdoc />
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append(@"DynamicJsonRelationships");
        sb.Append(@" { ");
        // PrintMembers reports whether it wrote anything; the padding space is added only then, so
        // an empty member list prints as "DynamicJsonRelationships { }" and a non-empty one as
        // "DynamicJsonRelationships { x = 1 }".
        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }
        sb.Append('}');
        return sb.ToString();
    }
    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }
    /// <inheritdoc />
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
    /// <inheritdoc />
    public virtual bool Equals(DynamicJsonRelationships? other)
    {
        // The reference check skips the base comparison when both sides are the same instance;
        // otherwise equality rests entirely on JsonRecord.
        return ReferenceEquals(this, other) || base.Equals(other);
    }
    /// <inheritdoc />
    protected DynamicJsonRelationships(DynamicJsonRelationships original) : base(original)
    {
    }
    public DynamicJsonRelationships()
    {
    }
}

/// <summary>
/// Generic wrapper around a single Data value; DataListJson builds on it to hold arrays.
/// </summary>
public record DataJson<T> :  JsonRecord
{
    readonly T? _Data;
    /// <inheritdoc />
    protected override Type EqualityContract => typeof(DataJson<T>);
    /// <summary>
    /// Init-only, so Data can be set only during object creation or a `with` expression, which
    /// keeps instances immutable once built.
    /// </summary>
    public T? Data{ get => _Data; init => _Data = value;}
    /// <inheritdoc />
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append(@"DataJson");
        sb.Append(@" { ");
        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }
        sb.Append('}');
        return sb.ToString();
    }
    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma separator is written only when the base wrote members, so Data never follows a
        // stray ", ".
        if (base.PrintMembers(builder))
        {
            builder.Append(@", ");
        }
        builder.Append(@"Data = ");
        // The object cast selects Append(object); a null Data appends nothing, giving "Data = "
        // with an empty value.
        builder.Append((object?)Data);
        return true;
    }
    /// <inheritdoc />
    public override int GetHashCode()
    {
        // Folds this level's field into the base hash by multiplying by -1521134295 and adding;
        // EqualityComparer.Default yields 0 for a null Data, so null is a valid hash input.
        return base.GetHashCode() * -1521134295 +  EqualityComparer<T?>.Default.GetHashCode(_Data);
    }
    /// <inheritdoc />
    public virtual bool Equals(DataJson<T>? other)
    {
        // Because && binds tighter than ||, other._Data is read only after base.Equals(other)
        // succeeds, and the expression relies on that call to reject a null other.
        return ReferenceEquals(this, other) || base.Equals(other) &&  EqualityComparer<T?>.Default.Equals(_Data, other._Data);
    }
    /// <inheritdoc />
    protected DataJson(DataJson<T> original) : base(original)
    {
        // The `with` copy receives the same Data value; for a reference type T both records then
        // point at one object.
        _Data = original._Data;
    }
    public DataJson()
    {
    }
}

/// <summary>
/// Data here is a nullable ImmutableArray, so an absent list (null) stays distinct from a present
/// but empty one.
/// </summary>
public record DataListJson<T> : DataJson<ImmutableArray<T>?>
{
    /// <inheritdoc />
    protected override Type EqualityContract => typeof(DataListJson<T>);
    /// <inheritdoc />
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append(@"DataListJson");
        sb.Append(@" { ");
        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }
        sb.Append('}');
        return sb.ToString();
    }
    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }
    /// <inheritdoc />
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
    /// <inheritdoc />
    public virtual bool Equals(DataListJson<T>? other)
    {
        return ReferenceEquals(this, other) || base.Equals(other);
    }
    /// <inheritdoc />
    protected DataListJson(DataListJson<T> original) : base(original)
    {
    }
    public DataListJson()
    {
    }
}

/// <summary>
/// List of JsonBase entries, each naming its target's Type, used for relationship links such as
/// ScheduleItems.
/// </summary>
public record ReferenceDataListJson :  DataListJson<JsonBase>
{
    /// <inheritdoc />
    protected override Type EqualityContract => typeof(ReferenceDataListJson);
    /// <inheritdoc />
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append(@"ReferenceDataListJson");
        sb.Append(@" { ");
        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }
        sb.Append('}');
        return sb.ToString();
    }
    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }
    /// <inheritdoc />
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
    /// <inheritdoc />
    public virtual bool Equals(ReferenceDataListJson? other)
    {
        return ReferenceEquals(this, other) || base.Equals(other);
    }
    /// <inheritdoc />
    protected ReferenceDataListJson(ReferenceDataListJson original) : base(original)
    {
    }
    public ReferenceDataListJson()
    {
    }
}

/// <summary>
/// Handles DynamicJson polymorphically: reading picks the concrete record from the JSON "type"
/// value, and writing serializes by runtime type.
/// </summary>
public class DynamicJsonConverter : System.Text.Json.Serialization.JsonConverter<DynamicJson>
{
    /// <inheritdoc />
    public override DynamicJson? Read(ref System.Text.Json.Utf8JsonReader reader, Type typeToConvert, System.Text.Json.JsonSerializerOptions options)
    {
        DynamicJson? result = default;
        // The reader is forward-only, so the whole value is buffered into a JsonDocument that can
        // be deserialized twice.
        var jsonDocument = System.Text.Json.JsonSerializer.Deserialize<System.Text.Json.JsonDocument>(ref reader);
        // The first pass uses ConfiguredJsonSerializers.Default rather than the options passed in,
        // and serves mainly to read Type.
        result = System.Text.Json.ConfiguredJsonSerializers.Default.Deserialize<DynamicJson>(jsonDocument);
        var resultType = result?.Type;
        // Lookup is case-insensitive, so "Events" resolves to EventJson; a missing Type or an
        // unmapped name keeps the base DynamicJson result.
        if (resultType is not null && DynamicJsonTypeMap.NameToType.TryGetValue(resultType, out var derivedType))
        {
            // If the second pass yields null or a non-DynamicJson object, the first-pass result is
            // kept rather than losing the data.
            result = System.Text.Json.ConfiguredJsonSerializers.Default.Deserialize(jsonDocument!, derivedType) as DynamicJson ?? result;
        }
        return result;
    }
    /// <inheritdoc />
    public override void Write(System.Text.Json.Utf8JsonWriter writer, DynamicJson value,System.Text.Json.JsonSerializerOptions options)
    {
        // Writing goes through a copy of the caller's options without this converter, using the
        // runtime type, so the output depends on how those options handle the concrete record.
        var innerOptions = new System.Text.Json.JsonSerializerOptions(options);
        // Removing this instance keeps a value whose runtime type is DynamicJson itself from
        // re-entering Write and recursing.
        innerOptions.Converters.Remove(this);
        System.Text.Json.JsonSerializer.Serialize(writer, value, value.GetType(), innerOptions);
    }
}

/// <summary>
/// Two-way map between concrete resource records and their JSON type names, built once in the
/// static constructor and read by the converter.
/// </summary>
public static class DynamicJsonTypeMap
{
    public static System.Collections.Frozen.FrozenDictionary<Type, string> TypeToName { get; }
    public static System.Collections.Frozen.FrozenDictionary<string, Type> NameToType { get; }
    static DynamicJsonTypeMap()
    {
        (Type Key, string Value)[] entries = [
            (typeof(ApplicationJson), "applications"),
            (typeof(EventJson), "events"),
            (typeof(EventCategoryJson), "event-categories"),
            (typeof(IconJson), "icons"),
            (typeof(ImageJson), "images"),
            (typeof(PageJson), "pages"),
            (typeof(PersonJson), "people"),
            (typeof(SubPageJson), "sub-pages"),
        ];
        // Null selects the default comparer, so type lookups match by Type identity.
        TypeToName = entries.ToFrozenDictionary(x => x.Key, x => x.Value, null);
        // Name lookups ignore case, so "PEOPLE" and "people" both give PersonJson; a duplicate
        // name or type in entries makes ToFrozenDictionary throw, which fails the type's static
        // initialization.
        NameToType = entries.ToFrozenDictionary(x => x.Value, x => x.Key, StringComparer.InvariantCultureIgnoreCase);
    }
}

/// <summary>
/// Minimal resource reference carrying its Type name on top of JsonRecord&lt;string&gt;;
/// ReferenceDataListJson holds these.
/// </summary>
public record JsonBase :  JsonRecord<string>
{
    readonly string _Type;
    /// <inheritdoc />
    protected override Type EqualityContract => typeof(JsonBase);
    public string Type{ get => _Type; init => _Type = value;}
    /// <summary>
    /// Appends Type to the data the base builder already collected, so debugger views show the
    /// resource kind.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Type);
    }
    /// <inheritdoc />
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append(@"JsonBase");
        sb.Append(@" { ");
        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }
        sb.Append('}');
        return sb.ToString();
    }
    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(@", ");
        }
        builder.Append(@"Type = ");
        // The object cast picks Append(object), so a null Type prints as nothing after "Type = ".
        builder.Append((object?)Type);
        return true;
    }
    /// <inheritdoc />
    public override int GetHashCode()
    {
        // Same hash folding as the other records: the base hash times -1521134295 plus the Type
        // hash.
        return base.GetHashCode() * -1521134295 +  EqualityComparer<string>.Default.GetHashCode(_Type);
    }
    /// <inheritdoc />
    public virtual bool Equals(JsonBase? other)
    {
        return ReferenceEquals(this, other) || base.Equals(other) &&  EqualityComparer<string>.Default.Equals(_Type, other._Type);
    }
    /// <inheritdoc />
    protected JsonBase(JsonBase original) : base(original)
    {
        _Type = original._Type;
    }
    public JsonBase()
    {
    }
}

/// <summary>
/// Top-level response holding one primary resource in Data plus related resources in Included.
/// </summary>
public record ResponseJson :  JsonRecord
{
    readonly DynamicJson? _Data;
    readonly ImmutableArray<DynamicJson>? _Included;
    /// <inheritdoc />
    protected override Type EqualityContract => typeof(ResponseJson);
    public DynamicJson? Data{ get => _Data; init => _Data = value;}
    public ImmutableArray<DynamicJson>? Included{ get => _Included; init => _Included = value;}
    /// <inheritdoc />
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append(@"ResponseJson");
        sb.Append(@" { ");
        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }
        sb.Append('}');
        return sb.ToString();
    }
    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(@", ");
        }
        builder.Append(@"Data = ");
        builder.Append((object?)Data);
        builder.Append(@", ");
        builder.Append(@"Included = ");
        // Included is a nullable struct, so ToString on an absent array returns an empty string
        // rather than throwing.
        builder.Append(Included.ToString());
        return true;
    }
    /// <inheritdoc />
    public override int GetHashCode()
    {
        // Fields fold in declaration order, Data then Included; ImmutableArray equality compares
        // the underlying array reference, so two responses with identical but separately read
        // Included lists hash and compare as different.
        return (base.GetHashCode() * -1521134295 +  EqualityComparer<DynamicJson?>.Default.GetHashCode(_Data)) * -1521134295 +  EqualityComparer<ImmutableArray<DynamicJson>?>.Default.GetHashCode(_Included);
    }
    /// <inheritdoc />
    public virtual bool Equals(ResponseJson? other)
    {
        return ReferenceEquals(this, other) || base.Equals(other) &&  EqualityComparer<DynamicJson?>.Default.Equals(_Data, other._Data) &&  EqualityComparer<ImmutableArray<DynamicJson>?>.Default.Equals(_Included, other._Included);
    }
    /// <inheritdoc />
    protected ResponseJson(ResponseJson original) : base(original)
    {
        _Data = original._Data;
        _Included = original._Included;
    }
    public ResponseJson()
    {
    }
}

/// <summary>
/// Application resource whose fields come from ApplicationJsonAttributes through the generic
/// DynamicJson base.
/// </summary>
public record ApplicationJson : DynamicJson<ApplicationJsonAttributes>
{
    /// <inheritdoc />
    protected override Type EqualityContract => typeof(ApplicationJson);
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }
    /// <inheritdoc />
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append(@"ApplicationJson");
        sb.Append(@" { ");
        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }
        sb.Append('}');
        return sb.ToString();
    }
    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }
    /// <inheritdoc />
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
    /// <inheritdoc />
    public virtual bool Equals(ApplicationJson? other)
    {
        return ReferenceEquals(this, other) || base.Equals(other);
    }
    /// <inheritdoc />
    protected ApplicationJson(ApplicationJson original) : base(original)
    {
    }
    public ApplicationJson()
    {
    }
}

public record ApplicationJsonAttributes : DynamicJsonAttributes
{
    readonly string _Name;
    readonly ImmutableArray<string>? _Features;
    /// <inheritdoc />
    protected override Type EqualityContract => typeof(ApplicationJsonAttributes);
    public string Name{ get => _Name; init => _Name = value;}
    /// <summary>
    /// Maps the JSON key "enabled-features" to Features; left nullable, so a missing key stays null
    /// instead of becoming an empty array.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("enabled-features")]
    public ImmutableArray<string>? Features{ get => _Features; init => _Features = value;}
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);
    }
    /// <inheritdoc />
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append(@"ApplicationJsonAttributes");
        sb.Append(@" { ");
        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }
        sb.Append('}');
        return sb.ToString();
    }
    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(@", ");
        }
        builder.Append(@"Name = ");
        builder.Append((object?)Name);
        builder.Append(@", ");
        builder.Append(@"Features = ");
        // Features goes through Nullable.ToString, which yields an empty string when absent.
        builder.Append(Features.ToString());
        return true;
    }
    /// <inheritdoc />
    public override int GetHashCode()
    {
        // Name is folded in before Features, the same order Equals compares them.
        return (base.GetHashCode() * -1521134295 +  EqualityComparer<string>.Default.GetHashCode(_Name)) * -1521134295 +  EqualityComparer<ImmutableArray<string>?>.Default.GetHashCode(_Features);
    }
    /// <inheritdoc />
    public virtual bool Equals(ApplicationJsonAttributes? other)
    {
        // Features compares by array reference, so equal element lists read separately do not make
        // two attribute records equal.
        return ReferenceEquals(this, other) || base.Equals(other) &&  EqualityComparer<string>.Default.Equals(_Name, other._Name) &&  EqualityComparer<ImmutableArray<string>?>.Default.Equals(_Features, other._Features);
    }
    /// <inheritdoc />
    protected ApplicationJsonAttributes(ApplicationJsonAttributes original) : base(original)
    {
        _Name = original._Name;
        _Features = original._Features;
    }
    public ApplicationJsonAttributes()
    {
    }
}

/// <summary>
/// Event category resource with both an attributes and a relationships record as type arguments.
/// </summary>
public record EventCategoryJson : DynamicJson<EventCategoryJsonAttributes, EventCategoryJsonRelationships>
{
    /// <inheritdoc />
    protected override Type EqualityContract => typeof(EventCategoryJson);
    /// <inheritdoc />
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append(@"EventCategoryJson");
        sb.Append(@" { ");
        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }
        sb.Append('}');
        return sb.ToString();
    }
    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }
    /// <inheritdoc />
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
    /// <inheritdoc />
    public virtual bool Equals(EventCategoryJson? other)
    {
        return ReferenceEquals(this, other) || base.Equals(other);
    }
    /// <inheritdoc />
    protected EventCategoryJson(EventCategoryJson original) : base(original)
    {
    }
    public EventCategoryJson()
    {
    }
}

/// <summary>
/// Attribute fields for an event category: a sort position, a name and a color.
/// </summary>
public record EventCategoryJsonAttributes : DynamicJsonAttributes
{
    readonly long? _DisplayOrder;
    readonly string _Name;
    readonly string _Color;
    /// <inheritdoc />
    protected override Type EqualityContract => typeof(EventCategoryJsonAttributes);
    /// <summary>
    /// The JSON key "sort-order" fills DisplayOrder; the nullable long leaves it null when the key
    /// is absent.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("sort-order")]
    public long? DisplayOrder{ get => _DisplayOrder; init => _DisplayOrder = value;}
    public string Name{ get => _Name; init => _Name = value;}
    public string Color{ get => _Color; init => _Color = value;}
    /// <summary>
    /// Only Name is added to the debugger display; DisplayOrder and Color are left out.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);
    }
    /// <inheritdoc />
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append(@"EventCategoryJsonAttributes");
        sb.Append(@" { ");
        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }
        sb.Append('}');
        return sb.ToString();
    }
    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator precedes DisplayOrder only when the base attributes printed something.
        if (base.PrintMembers(builder))
        {
            builder.Append(@", ");
        }
        builder.Append(@"DisplayOrder = ");
        builder.Append((object?)DisplayOrder);
        builder.Append(@", ");
        builder.Append(@"Name = ");
        builder.Append((object?)Name);
        builder.Append(@", ");
        builder.Append(@"Color = ");
        builder.Append((object?)Color);
        return true;
    }
    /// <inheritdoc />
    public override int GetHashCode()
    {
        // Each field is folded in turn: the base hash times -1521134295 plus the DisplayOrder
        // hash, that result times -1521134295 plus the Name hash, and once more for Color.
        return ((base.GetHashCode() * -1521134295 +  EqualityComparer<long?>.Default.GetHashCode(_DisplayOrder)) * -1521134295 +  EqualityComparer<string>.Default.GetHashCode(_Name)) * -1521134295 +  EqualityComparer<string>.Default.GetHashCode(_Color);
    }
    /// <inheritdoc />
    public virtual bool Equals(EventCategoryJsonAttributes? other)
    {
        // Fields compare in declaration order, and the chain stops at the first mismatch.
        return ReferenceEquals(this, other) || base.Equals(other) &&  EqualityComparer<long?>.Default.Equals(_DisplayOrder, other._DisplayOrder) &&  EqualityComparer<string>.Default.Equals(_Name, other._Name) &&  EqualityComparer<string>.Default.Equals(_Color, other._Color);
    }
    /// <inheritdoc />
    protected EventCategoryJsonAttributes(EventCategoryJsonAttributes original) : base(original)
    {
        // The `with` copy takes every field from the original, so only the properties named in the
        // `with` expression differ.
        _DisplayOrder = original._DisplayOrder;
        _Name = original._Name;
        _Color = original._Color;
    }
    public EventCategoryJsonAttributes()
    {
    }
}

/// <summary>
/// Relationships for an event category, linking it to its schedule items through a list of typed
/// references.
/// </summary>
public record EventCategoryJsonRelationships : DynamicJsonRelationships
{
    readonly ReferenceDataListJson? _ScheduleItems;
    /// <inheritdoc />
    protected override Type EqualityContract => typeof(EventCategoryJsonRelationships);
    /// <summary>
    /// The JSON key "schedule-items" fills ScheduleItems; a null value means the relationship was
    /// not present.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("schedule-items")]
    public ReferenceDataListJson? ScheduleItems{ get => _ScheduleItems; init => _ScheduleItems = value;}
    /// <inheritdoc />
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append(@"EventCategoryJsonRelationships");
        sb.Append(@" { ");
        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }
        sb.Append('}');
        return sb.ToString();
    }
    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(@", ");
        }
        builder.Append(@"ScheduleItems = ");
        // The nested record prints through its own ToString, so the output nests braces, for
        // example "ScheduleItems = ReferenceDataListJson { Data = … }".
        builder.Append((object?)ScheduleItems);
        return true;
    }
    /// <inheritdoc />
    public override int GetHashCode()
    {
        // The nested list record's own GetHashCode feeds this hash, so changes inside the
        // reference list change the result.
        return base.GetHashCode() * -1521134295 +  EqualityComparer<ReferenceDataListJson?>.Default.GetHashCode(_ScheduleItems);
    }
    /// <inheritdoc />
    public virtual bool Equals(EventCategoryJsonRelationships? other)
    {
        return ReferenceEquals(this, other) || base.Equals(other) &&  EqualityComparer<ReferenceDataListJson?>.Default.Equals(_ScheduleItems, other._ScheduleItems);
    }
    /// <inheritdoc />
    protected EventCategoryJsonRelationships(EventCategoryJsonRelationships original) : base(original)
    {
        _ScheduleItems = original._ScheduleItems;
    }
    public EventCategoryJsonRelationships()
    {
    }
}

/// <summary>
/// Event resource; it takes its fields from EventJsonAttributes and adds nothing of its own.
/// </summary>
public record EventJson : DynamicJson<EventJsonAttributes>
{
    /// <inheritdoc />
    protected override Type EqualityContract => typeof(EventJson);
    /// <inheritdoc />
    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append(@"EventJson");
        sb.Append(@" { ");
        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }
        sb.Append('}');
        return sb.ToString();
    }
    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }
    /// <inheritdoc />
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
    /// <inheritdoc />
    public virtual bool Equals(EventJson? other)
    {
        // Equality defers to the generic DynamicJson base, which compares the attribute records.
        return ReferenceEquals(this, other) || base.Equals(other);
    }
    /// <inheritdoc />
    protected EventJson(EventJson original) : base(original)
    {
    }
    /// <summary>
    /// A public parameterless constructor together with init-only members lets the serializer
    /// create the record and then set its properties.
    /// </summary>
    public EventJson()
    {
    }
}
