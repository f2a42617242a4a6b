/*
 * Describes a matter type as a Name plus a Default flag on top of JsonBase. Printing, hashing,
 * equality and copying are written out for exactly those two properties.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.ClioGrow;

public record MatterTypeJson
    : JsonBase,
        IEquatable<MatterTypeJson>
{
    public string Name
    {
        get;
        init;
    }

    public bool Default
    {
        get;
        init;
    }

    /// <summary>
    /// Adds Name to the Data part of the display the base builds, and passes the Default flag to
    /// the Status part through IsDefault.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder: Builder)
            .Data.Add(value: Name)
            .Status.IsDefault(value: Default);
    }

    public override string ToString()
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append(value: nameof(MatterTypeJson));
        stringBuilder.Append(value: " { ");
        if (PrintMembers(builder: stringBuilder))
        {
            stringBuilder.Append(value: ' ');
        }
        stringBuilder.Append(value: '}');
        return stringBuilder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder: builder))
        {
            builder.Append(value: ", ");
        }
        builder.Append(value: "Name");
        builder.Append(value: " = ");
        builder.Append(value: (object?)Name);
        builder.Append(value: ", ");
        builder.Append(value: "Default");
        builder.Append(value: " = ");
        // The flag prints through bool.ToString as "True" or "False".
        builder.Append(value: Default.ToString());
        return true;
    }

    public override int GetHashCode()
    {
        return (base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(obj: Name!)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(obj: Default);
    }

    public virtual bool Equals(MatterTypeJson? other)
    {
        // Two types are equal only when the base comparison, the ordinal Name comparison and the
        // Default flag all match. A type marked default and one that is not, with the same name,
        // compare unequal.
        return (object)this == other
            || (base.Equals(other: other)
                && EqualityComparer<string?>.Default.Equals(x: Name, y: other.Name)
                && EqualityComparer<bool>.Default.Equals(x: Default, y: other.Default));
    }

    protected MatterTypeJson(MatterTypeJson original)
        : base(original: original)
    {
        Name = original.Name;
        Default = original.Default;
    }

    public MatterTypeJson()
    {
        
    }
}
