/*
 * Holds a matter location that carries only a Name on top of JsonBase. Its hand-written printing,
 * hashing, equality and copying all cover just that one property.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.ClioGrow;

public record MatterLocationJson
    : JsonBase,
        IEquatable<MatterLocationJson>
{
    public string Name
    {
        get;
        init;
    }

    /// <summary>
    /// Adds the location Name to the Data part of the display the base builds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder: Builder)
            .Data.Add(value: Name);
    }

    public override string ToString()
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append(value: nameof(MatterLocationJson));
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
        return true;
    }

    public override int GetHashCode()
    {
        // For example, with a base hash of 0 and a null Name, the result is 0 * -1521134295 + 0 =
        // 0. A non-null Name adds its string hash, which can differ from one process run to the
        // next.
        return base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(obj: Name!);
    }

    public virtual bool Equals(MatterLocationJson? other)
    {
        return (object)this == other
            || (base.Equals(other: other)
                && EqualityComparer<string?>.Default.Equals(x: Name, y: other.Name));
    }

    protected MatterLocationJson(MatterLocationJson original)
        : base(original: original)
    {
        Name = original.Name;
    }

    public MatterLocationJson()
    {
        
    }
}
