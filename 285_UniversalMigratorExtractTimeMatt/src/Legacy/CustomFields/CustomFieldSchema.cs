using System.Runtime.InteropServices;
using System.Text;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

/// <summary>
/// Entity schema that adds two matter columns. Both are required, so any object initializer must
/// set them.
/// </summary>
internal record TaskEntryEntitySchema : EntitySchema
{
    required public CustomColumnSchema Matter_Reference { get; init; }
    required public CustomColumnSchema Matter_Number { get; init; }

    /// <summary>
    /// Returns a new instance on each call with hard-wired property ids. For example, Memo is
    /// property 42 paired with column Memo, and Flags_Private is property 16 paired with column
    /// CPrivate.
    /// </summary>
    public static TaskEntryEntitySchema Create()
    {
        // The single tab is number 1 with PropertyId -1. Its areas are numbered 2 to 7, and each
        // AreaId is minus (100 plus the area number), so area 5 gets -105. Each area passes nine
        // field ids in slot order; area 4, for instance, puts 36, 37, 38 in slots 1 to 3 and 54 to
        // 59 in slots 4 to 9. The collection expression builds an AreaSchema array, which
        // ImmutableCollectionsMarshal.AsImmutableArray wraps without copying.
        return new TaskEntryEntitySchema
        {
            ClassificationCode = new()
            {
                PropertyId = 4,
                Column = "ClassificationCode"
            },
            Staff = new()
            {
                PropertyId = 6,
                Column = "Staff"
            },
            Flags_Notify = new()
            {
                PropertyId = 13,
                Column = "Notify"
            },
            Flags_Trigger = new()
            {
                PropertyId = 15,
                Column = "Trigger"
            },
            Flags_Review = new()
            {
                PropertyId = 85,
                Column = "Review"
            },
            Flags_Billable = new()
            {
                PropertyId = 84,
                Column = "Billable"
            },
            Flags_Private = new()
            {
                PropertyId = 16,
                Column = "CPrivate"
            },
            Flags_Status = new()
            {
                PropertyId = 17,
                Column = "Status"
            },
            Memo = new()
            {
                PropertyId = 42,
                Column = "Memo"
            },
            Matter_Reference = new()
            {
                PropertyId = 8,
                Column = "Matter_Reference"
            },
            Matter_Number = new()
            {
                PropertyId = 9,
                Column = "Matter_Number"
            },
            CustomFields = new()
            {
                Tab01 = new TabSchema
                {
                    TabNumber = 1,
                    PropertyId = -1,
                    Areas = ImmutableCollectionsMarshal.AsImmutableArray<AreaSchema>(
                        [
                            AreaSchemas.CreateUnknown(Storage.Prefix, TabNumber: 1, AreaNumber: 2, AreaId: -102, 18, 19, 20, 21, 22, 23, 24, 25, 26),
                            AreaSchemas.CreateUnknown(Storage.Prefix, TabNumber: 1, AreaNumber: 3, AreaId: -103, 27, 28, 29, 30, 31, 32, 33, 34, 35),
                            AreaSchemas.CreateUnknown(Storage.Prefix, TabNumber: 1, AreaNumber: 4, AreaId: -104, 36, 37, 38, 54, 55, 56, 57, 58, 59),
                            AreaSchemas.CreateUnknown(Storage.Prefix, TabNumber: 1, AreaNumber: 5, AreaId: -105, 39, 40, 41, 60, 61, 62, 63, 64, 65),
                            AreaSchemas.CreateUnknown(Storage.Prefix, TabNumber: 1, AreaNumber: 6, AreaId: -106, 66, 67, 68, 69, 70, 71, 72, 73, 74),
                            AreaSchemas.CreateUnknown(Storage.Prefix, TabNumber: 1, AreaNumber: 7, AreaId: -107, 75, 76, 77, 78, 79, 80, 81, 82, 83)
                        ]),
                },
            }
        };
    }

    /// <summary>
    /// Headed TaskEntryEntity rather than the type name, and otherwise laid out like the other
    /// records' ToString.
    /// </summary>
    public override string ToString()
    {
        StringBuilder stringBuilder = new("TaskEntryEntity");
        stringBuilder.Append(Words.ObjectToStringHeaderEnd);
        if (PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }
        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Base entity members come first, then the two matter columns.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(Words.ObjectToStringMemberSeparator);
        }
        builder.Append("Matter_Reference = ");
        builder.Append(Matter_Reference);
        builder.Append(", Matter_Number = ");
        builder.Append(Matter_Number);
        return true;
    }

    public override int GetHashCode()
    {
        // Extends the base hash with the two matter columns in declaration order.
        return (((base.GetHashCode() * -1521134295) + EqualityComparer<CustomColumnSchema>.Default.GetHashCode(Matter_Reference)) * -1521134295) + EqualityComparer<CustomColumnSchema>.Default.GetHashCode(Matter_Number);
    }

    public virtual bool Equals(TaskEntryEntitySchema? other)
    {
        return ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<CustomColumnSchema>.Default.Equals(Matter_Reference, other.Matter_Reference) && EqualityComparer<CustomColumnSchema>.Default.Equals(Matter_Number, other.Matter_Number));
    }

    protected override Type EqualityContract => typeof(TaskEntryEntitySchema);

    /// <summary>
    /// SetsRequiredMembers lets with-expressions use this copy constructor without re-supplying the
    /// required matter columns, which it copies from the source.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected TaskEntryEntitySchema(TaskEntryEntitySchema original) : base(original)
    {
        Matter_Reference = original.Matter_Reference;
        Matter_Number = original.Matter_Number;
    }

    public TaskEntryEntitySchema()
    {
    }
}

internal static class FieldDataTypes
{
    /// <summary>
    /// Maps stored codes 0 to 16 to FieldDataType. Code 12 has no arm, so it falls to the discard
    /// arm along with null, negative and out-of-range codes. That arm yields Unknown, so the
    /// nullable result is never null here.
    /// </summary>
    public static FieldDataType? Parse(long? Value)
    {
        return
            Value switch
            {
                0 => FieldDataType.Unknown,
                1 => FieldDataType.Text,
                2 => FieldDataType.Number,
                3 => FieldDataType.Date,
                4 => FieldDataType.Time,
                5 => FieldDataType.Checkbox,
                6 => FieldDataType.PhoneNumber,
                7 => FieldDataType.Money,
                8 => FieldDataType.SocialSecurityNumber,
                9 => FieldDataType.EmailAddress,
                10 => FieldDataType.FaxNumber,
                11 => FieldDataType.WebAddress,
                13 => FieldDataType.Calculated,
                14 => FieldDataType.ZipCode,
                15 => FieldDataType.Launcher,
                16 => FieldDataType.Hidden,
                _ => FieldDataType.Unknown
            };
    }
}
