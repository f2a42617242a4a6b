/*
 * Carries a stage's closed flag and its probability, both kept as strings rather than parsed into
 * a bool or a number. The debugger display puts IsClosed under Data with an "IsClosed: " caption
 * and Probability under Postfix. Hashing and printing cover both strings after the base record.
 */
using System.Collections.Generic;
using System.Text;

namespace UniversalMigrator.Connectivity.HubSpot;

public partial record StageMetadataJson : DisplayRecord
{
    #region Properties

    public string? IsClosed { get; init; }

    public string? Probability { get; init; }

    #endregion

    #region Methods (1)

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Both values go through AddExpression with a caption built from nameof, so renaming a
        // property also changes the caption that is shown.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddExpression(IsClosed, $"{nameof(IsClosed)}: ")
            .Postfix.AddExpression(Probability, $"{nameof(Probability)}");
    }

    #endregion

    #region Hash codes

    public override int GetHashCode()
    {
        unchecked
        {
            var hashCode = base.GetHashCode();

            // The default comparer hashes a null string to zero, so a missing value still gives a
            // stable hash.
            hashCode = (hashCode * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(IsClosed);
            hashCode = (hashCode * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Probability);

            return hashCode;
        }
    }

    public override string ToString()
    {
        var builder = new StringBuilder();

        builder.Append($"{nameof(StageMetadataJson)} {{ ");

        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');

        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append($"{nameof(IsClosed)} = {IsClosed}");
        builder.Append($", {nameof(Probability)} = {Probability}");

        return true;
    }

    #endregion
}
