/*
 * Holds a contact's first and last name on top of the display record. Both names are shown in the
 * debugger and take part in the text form, hash, equality and copying.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.Wix;

public record ContactJsonInfoName : DisplayRecord
{
    public string First { get; init; }
    public string Last { get; init; }

    #region Debugging

    /// <summary>
    /// Passes both names as one collection to the Data part, after the base builder has added its
    /// own content.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => 
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add([ First, Last ])
    ;

    #endregion
    #region Eventing

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append("First = ");
        builder.Append(First);
        builder.Append(", Last = ");
        builder.Append(Last);

        return true;
    }

    #endregion
    #region Conversion

    public override int GetHashCode() =>
        (base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(First)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Last);

    /// <summary>
    /// The base part is compared first, then First, then Last. The first mismatch stops the chain.
    /// </summary>
    public virtual bool Equals(ContactJsonInfoName other) =>
        (object)this == other || base.Equals((DisplayRecord)other) && EqualityComparer<string>.Default.Equals(First, other.First) && EqualityComparer<string>.Default.Equals(Last, other.Last);

    protected ContactJsonInfoName(ContactJsonInfoName original) : base(original)
    {
        First = original.First;
        Last = original.Last;
    }

    #endregion
}
