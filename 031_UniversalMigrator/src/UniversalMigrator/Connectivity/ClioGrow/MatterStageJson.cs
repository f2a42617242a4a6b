/*
 * Describes a matter stage as a Name plus an IntakeStatus Category on top of JsonBase. Printing,
 * hashing, equality and the copy constructor all cover both properties, in the order Name then
 * Category.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.ClioGrow;

public record MatterStageJson
    : JsonBase,
        IEquatable<MatterStageJson>
{
    public string Name
    {
        get;
        init;
    }

    public IntakeStatus Category
    {
        get;
        init;
    }

    /// <summary>
    /// Puts Category into the Type part and Name into the Data part of the display the base builds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder: Builder)
            .Type.Add(value: Category)
            .Data.Add(value: Name);
    }

    public override string ToString()
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append(value: nameof(MatterStageJson));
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
        builder.Append(value: "Category");
        builder.Append(value: " = ");
        // Category is an enum, so it prints as its member name, or as the bare number when the
        // value matches no named member.
        builder.Append(value: Category.ToString());
        return true;
    }

    public override int GetHashCode()
    {
        // With base hash h, Name hash n and Category hash c, the result is (h * -1521134295 + n) *
        // -1521134295 + c. Swapping the two steps would change every hash this returns.
        return (base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(obj: Name!)) * -1521134295 + EqualityComparer<IntakeStatus>.Default.GetHashCode(obj: Category);
    }

    public virtual bool Equals(MatterStageJson? other)
    {
        return (object)this == other
            || (base.Equals(other: other)
                && EqualityComparer<string?>.Default.Equals(x: Name, y: other.Name)
                && EqualityComparer<IntakeStatus>.Default.Equals(x: Category, y: other.Category));
    }

    protected MatterStageJson(MatterStageJson original)
        : base(original: original)
    {
        Name = original.Name;
        Category = original.Category;
    }

    public MatterStageJson()
    {
        
    }
}
