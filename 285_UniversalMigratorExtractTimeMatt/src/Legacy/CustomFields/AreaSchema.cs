/*
 * Describes the areas of a custom-field tab. Each area record carries its tab number, area number
 * and property id, plus a set of nullable column slots that differs by subclass. Callers list the
 * filled slots with GetColumns. To turn a whole area into a view, callers pass ToView a dictionary
 * of field definitions keyed by property id; ToView resolves the area's own definition and each
 * slot from that dictionary. AreaSchemas builds the nine-slot unknown variant from raw field ids.
 * Each record here writes its own ToString, PrintMembers, equality, hash and copy constructor, and
 * handles base members before its own.
 */
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

/// <summary>
/// Base for the area layouts. TabNumber and AreaNumber locate the area, and the subclasses below
/// use PropertyId as the key when looking up the area's definition.
/// </summary>
internal abstract record class AreaSchema : DisplayRecord, IHasColumns, IHasProperty
{
    public long TabNumber { get; init; }
    public long AreaNumber { get; init; }
    public long PropertyId { get; init; }

    /// <summary>
    /// Writes the type name, the header terminator, the members and then " }". PrintMembers here
    /// always returns true, so the space before the closing brace is always added. The ids print
    /// as, for example, "TabNumber = 1, AreaNumber = 2, PropertyId = -102".
    /// </summary>
    public override string ToString()
    {
        StringBuilder stringBuilder = new("AreaSchema");
        stringBuilder.Append(Words.ObjectToStringHeaderEnd);
        if (PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }
        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // Base members are written first. The separator is added only when the base reports that
        // it wrote something, so the list never starts with a stray separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(Words.ObjectToStringMemberSeparator);
        }
        builder.Append("TabNumber = ");
        builder.Append(TabNumber.ToString());
        builder.Append(", AreaNumber = ");
        builder.Append(AreaNumber.ToString());
        builder.Append(", PropertyId = ");
        builder.Append(PropertyId.ToString());
        // Returning true signals that members were written. Derived PrintMembers and ToString rely
        // on this to add their separator or trailing space.
        return true;
    }

    public override int GetHashCode()
    {
        // Folds in the base hash and then each id in declaration order, multiplying the running
        // value by a fixed constant before adding the next. In the default unchecked context the
        // arithmetic wraps on overflow instead of throwing. Equals and this method use the same
        // members, so equal records hash alike.
        return ((((base.GetHashCode() * -1521134295) + EqualityComparer<long>.Default.GetHashCode(TabNumber)) * -1521134295) + EqualityComparer<long>.Default.GetHashCode(AreaNumber)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(PropertyId);
    }

    public virtual bool Equals(AreaSchema? other)
    {
        // Two references to the same instance are equal at once. Otherwise the ids are compared
        // only after base.Equals succeeds, because && short-circuits.
        return ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<long>.Default.Equals(TabNumber, other.TabNumber) && EqualityComparer<long>.Default.Equals(AreaNumber, other.AreaNumber) && EqualityComparer<long>.Default.Equals(PropertyId, other.PropertyId));
    }

    public abstract IEnumerable<CustomColumnSchema> GetColumns();

    /// <summary>
    /// Takes the field definitions keyed by property id. The subclasses below look up both their
    /// own PropertyId and every column slot in this one dictionary.
    /// </summary>
    public abstract AreaView ToView(ImmutableDictionary<long, CustomFieldDefinition> Properties);

    protected override Type EqualityContract => typeof(AreaSchema);

    /// <summary>
    /// Copy constructor used by with-expressions. The base part is copied first, then the three
    /// ids.
    /// </summary>
    protected AreaSchema(AreaSchema original) : base(original)
    {
        TabNumber = original.TabNumber;
        AreaNumber = original.AreaNumber;
        PropertyId = original.PropertyId;
    }

    protected AreaSchema()
    {
    }
}

static class AreaSchemas
{
    /// <summary>
    /// AreaId is stored as PropertyId. Each FieldN becomes ColumnN through CustomColumns.TryCreate,
    /// which also receives Prefix, the tab and area numbers and the slot number N. For example,
    /// Field4 = 54 in tab 1, area 4 becomes Column4 built from (Prefix, 1, 4, 4, 54).
    /// </summary>
    public static UnknownAreaSchema CreateUnknown(string Prefix,
        long TabNumber,
        long AreaNumber,
        long AreaId,
        long? Field1,
        long? Field2,
        long? Field3,
        long? Field4,
        long? Field5,
        long? Field6,
        long? Field7,
        long? Field8,
        long? Field9)
    {
        return new UnknownAreaSchema
        {
            TabNumber = TabNumber,
            AreaNumber = AreaNumber,
            PropertyId = AreaId,
            Column1 = CustomColumns.TryCreate(Prefix, TabNumber, AreaNumber, 1, Field1),
            Column2 = CustomColumns.TryCreate(Prefix, TabNumber, AreaNumber, 2, Field2),
            Column3 = CustomColumns.TryCreate(Prefix, TabNumber, AreaNumber, 3, Field3),
            Column4 = CustomColumns.TryCreate(Prefix, TabNumber, AreaNumber, 4, Field4),
            Column5 = CustomColumns.TryCreate(Prefix, TabNumber, AreaNumber, 5, Field5),
            Column6 = CustomColumns.TryCreate(Prefix, TabNumber, AreaNumber, 6, Field6),
            Column7 = CustomColumns.TryCreate(Prefix, TabNumber, AreaNumber, 7, Field7),
            Column8 = CustomColumns.TryCreate(Prefix, TabNumber, AreaNumber, 8, Field8),
            Column9 = CustomColumns.TryCreate(Prefix, TabNumber, AreaNumber, 9, Field9)
        };
    }
}

/// <summary>
/// Area layout with six slots, numbered 1 to 5 and 8. There are no Column6 or Column7 properties,
/// so slot numbers match positions 1 to 5 and 8 instead of running 1 to 6.
/// </summary>
record class Custom6AreaSchema : AreaSchema
{
    public CustomColumnSchema? Column1 { get; init; }
    public CustomColumnSchema? Column2 { get; init; }
    public CustomColumnSchema? Column3 { get; init; }
    public CustomColumnSchema? Column4 { get; init; }
    public CustomColumnSchema? Column5 { get; init; }
    public CustomColumnSchema? Column8 { get; init; }

    /// <summary>
    /// Lists the slots in slot order, drops the nulls and builds an array, so each call returns a
    /// new snapshot. With Column2 and Column8 unset, the result is Column1, Column3, Column4,
    /// Column5. An area with every slot unset yields an empty sequence.
    /// </summary>
    public override IEnumerable<CustomColumnSchema> GetColumns()
    {
        return
            new CustomColumnSchema?[] { Column1, Column2, Column3, Column4, Column5, Column8 }
            .WhereIsNotNull()
            .ToArray();
    }

    /// <summary>
    /// Definition comes from looking up this area's PropertyId in Properties, and Schema points
    /// back to this record. Each slot, set or null, is passed to SchemaConverter.ToView with the
    /// same dictionary.
    /// </summary>
    public override AreaView ToView(ImmutableDictionary<long, CustomFieldDefinition> Properties)
    {
        return new Custom6AreaView
        {
            Definition = Properties.TryGetValue(PropertyId),
            Schema = this,
            Column1 = SchemaConverter.ToView(Column1, Properties),
            Column2 = SchemaConverter.ToView(Column2, Properties),
            Column3 = SchemaConverter.ToView(Column3, Properties),
            Column4 = SchemaConverter.ToView(Column4, Properties),
            Column5 = SchemaConverter.ToView(Column5, Properties),
            Column8 = SchemaConverter.ToView(Column8, Properties),
        };
    }

    /// <summary>
    /// Laid out like the base ToString but headed Custom6AreaSchema; the base ids come first, then
    /// the six columns.
    /// </summary>
    public override string ToString()
    {
        StringBuilder stringBuilder = new("Custom6AreaSchema");
        stringBuilder.Append(Words.ObjectToStringHeaderEnd);
        if (PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }
        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Columns are appended through their own ToString. StringBuilder appends nothing for a null
    /// slot, so an unset slot prints as "Column2 = ," with an empty value.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(Words.ObjectToStringMemberSeparator);
        }
        builder.Append("Column1 = ");
        builder.Append(Column1);
        builder.Append(", Column2 = ");
        builder.Append(Column2);
        builder.Append(", Column3 = ");
        builder.Append(Column3);
        builder.Append(", Column4 = ");
        builder.Append(Column4);
        builder.Append(", Column5 = ");
        builder.Append(Column5);
        builder.Append(", Column8 = ");
        builder.Append(Column8);
        return true;
    }

    public override int GetHashCode()
    {
        // Continues the base hash with the six slots in declaration order. The default comparer
        // accepts null, so unset slots still contribute a value.
        return (((((base.GetHashCode() * -1521134295 + EqualityComparer<CustomColumnSchema?>.Default.GetHashCode(Column1)) * -1521134295 + EqualityComparer<CustomColumnSchema?>.Default.GetHashCode(Column2)) * -1521134295 + EqualityComparer<CustomColumnSchema?>.Default.GetHashCode(Column3)) * -1521134295 + EqualityComparer<CustomColumnSchema?>.Default.GetHashCode(Column4)) * -1521134295 + EqualityComparer<CustomColumnSchema?>.Default.GetHashCode(Column5)) * -1521134295 + EqualityComparer<CustomColumnSchema?>.Default.GetHashCode(Column8);
    }

    public virtual bool Equals(Custom6AreaSchema? other)
    {
        // Slots are compared with the default comparer, which accepts null on either side, so two
        // unset slots count as equal.
        return ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<CustomColumnSchema?>.Default.Equals(Column1, other.Column1) && EqualityComparer<CustomColumnSchema?>.Default.Equals(Column2, other.Column2) && EqualityComparer<CustomColumnSchema?>.Default.Equals(Column3, other.Column3) && EqualityComparer<CustomColumnSchema?>.Default.Equals(Column4, other.Column4) && EqualityComparer<CustomColumnSchema?>.Default.Equals(Column5, other.Column5) && EqualityComparer<CustomColumnSchema?>.Default.Equals(Column8, other.Column8));
    }

    /// <summary>
    /// Copy constructor for with-expressions. It copies the base ids through the base constructor
    /// and then each of the six slots.
    /// </summary>
    protected Custom6AreaSchema(Custom6AreaSchema original) : base(original)
    {
        Column1 = original.Column1;
        Column2 = original.Column2;
        Column3 = original.Column3;
        Column4 = original.Column4;
        Column5 = original.Column5;
        Column8 = original.Column8;
    }

    public Custom6AreaSchema()
    {
    }
}

/// <summary>
/// Eight-slot layout covering slots 1 to 6, 8 and 9, with no Column7.
/// </summary>
record class Custom8AreaSchema : AreaSchema
{
    public CustomColumnSchema? Column1 { get; init; }
    public CustomColumnSchema? Column2 { get; init; }
    public CustomColumnSchema? Column3 { get; init; }
    public CustomColumnSchema? Column4 { get; init; }
    public CustomColumnSchema? Column5 { get; init; }
    public CustomColumnSchema? Column6 { get; init; }
    public CustomColumnSchema? Column8 { get; init; }
    public CustomColumnSchema? Column9 { get; init; }

    /// <summary>
    /// Same filtering as the six-slot layout, applied to eight slots, so the result holds between
    /// zero and eight columns in slot order.
    /// </summary>
    public override IEnumerable<CustomColumnSchema> GetColumns()
    {
        return
            new CustomColumnSchema?[] { Column1, Column2, Column3, Column4, Column5, Column6, Column8, Column9 }
            .WhereIsNotNull()
            .ToArray();
    }

    /// <summary>
    /// Mirrors the six-slot conversion but fills Custom8AreaView and adds Column6 and Column9.
    /// </summary>
    public override AreaView ToView(ImmutableDictionary<long, CustomFieldDefinition> Properties)
    {
        return new Custom8AreaView
        {
            Definition = Properties.TryGetValue(PropertyId),
            Schema = this,
            Column1 = SchemaConverter.ToView(Column1, Properties),
            Column2 = SchemaConverter.ToView(Column2, Properties),
            Column3 = SchemaConverter.ToView(Column3, Properties),
            Column4 = SchemaConverter.ToView(Column4, Properties),
            Column5 = SchemaConverter.ToView(Column5, Properties),
            Column6 = SchemaConverter.ToView(Column6, Properties),
            Column8 = SchemaConverter.ToView(Column8, Properties),
            Column9 = SchemaConverter.ToView(Column9, Properties),
        };
    }

    public override string ToString()
    {
        StringBuilder stringBuilder = new("Custom8AreaSchema");
        stringBuilder.Append(Words.ObjectToStringHeaderEnd);
        if (PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }
        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Base ids first, then all eight slots; an unset slot prints an empty value.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(Words.ObjectToStringMemberSeparator);
        }
        builder.Append("Column1 = ");
        builder.Append(Column1);
        builder.Append(", Column2 = ");
        builder.Append(Column2);
        builder.Append(", Column3 = ");
        builder.Append(Column3);
        builder.Append(", Column4 = ");
        builder.Append(Column4);
        builder.Append(", Column5 = ");
        builder.Append(Column5);
        builder.Append(", Column6 = ");
        builder.Append(Column6);
        builder.Append(", Column8 = ");
        builder.Append(Column8);
        builder.Append(", Column9 = ");
        builder.Append(Column9);
        return true;
    }

    public override int GetHashCode()
    {
        // Extends the base hash with the eight slots in declaration order, Column9 last.
        return (((((((base.GetHashCode() * -1521134295 + EqualityComparer<CustomColumnSchema?>.Default.GetHashCode(Column1)) * -1521134295 + EqualityComparer<CustomColumnSchema?>.Default.GetHashCode(Column2)) * -1521134295 + EqualityComparer<CustomColumnSchema?>.Default.GetHashCode(Column3)) * -1521134295 + EqualityComparer<CustomColumnSchema?>.Default.GetHashCode(Column4)) * -1521134295 + EqualityComparer<CustomColumnSchema?>.Default.GetHashCode(Column5)) * -1521134295 + EqualityComparer<CustomColumnSchema?>.Default.GetHashCode(Column6)) * -1521134295 + EqualityComparer<CustomColumnSchema?>.Default.GetHashCode(Column8)) * -1521134295 + EqualityComparer<CustomColumnSchema?>.Default.GetHashCode(Column9);
    }

    public virtual bool Equals(Custom8AreaSchema? other)
    {
        return ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<CustomColumnSchema?>.Default.Equals(Column1, other.Column1) && EqualityComparer<CustomColumnSchema?>.Default.Equals(Column2, other.Column2) && EqualityComparer<CustomColumnSchema?>.Default.Equals(Column3, other.Column3) && EqualityComparer<CustomColumnSchema?>.Default.Equals(Column4, other.Column4) && EqualityComparer<CustomColumnSchema?>.Default.Equals(Column5, other.Column5) && EqualityComparer<CustomColumnSchema?>.Default.Equals(Column6, other.Column6) && EqualityComparer<CustomColumnSchema?>.Default.Equals(Column8, other.Column8) && EqualityComparer<CustomColumnSchema?>.Default.Equals(Column9, other.Column9));
    }

    protected Custom8AreaSchema(Custom8AreaSchema original) : base(original)
    {
        Column1 = original.Column1;
        Column2 = original.Column2;
        Column3 = original.Column3;
        Column4 = original.Column4;
        Column5 = original.Column5;
        Column6 = original.Column6;
        Column8 = original.Column8;
        Column9 = original.Column9;
    }

    public Custom8AreaSchema()
    {
    }
}
