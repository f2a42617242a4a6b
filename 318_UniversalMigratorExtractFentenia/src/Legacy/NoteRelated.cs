/*
 * Holds a link from a note (NoteId) to a parent (ParentId) with optional creation and update
 * times, keyed by a long Id. It has no Parser or ListAsync of its own, so its values come only
 * from object initializers, which must set all four required members.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

[FenteniaForLegend("")]
internal record NoteRelated : LegacyRecord<long>
{
    #region DebuggerDisplay Handler

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder);

    #endregion

    #region ToString

    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.Append("NoteRelated { ");
        if (PrintMembers(sb))
            sb.Append(' ');
        sb.Append('}');
        return sb.ToString();
    }

    /// <summary>
    /// Follows the pattern of the other records: base members, then a comma, then NoteId, ParentId
    /// and both timestamps. It returns true so that ToString adds the space before the closing
    /// brace.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("NoteId = ");
        builder.Append(NoteId.ToString());
        builder.Append(", ParentId = ");
        builder.Append(ParentId.ToString());
        builder.Append(", Created_At_Utc = ");
        builder.Append(Created_At_Utc.ToString());
        builder.Append(", Updated_At_Utc = ");
        builder.Append(Updated_At_Utc.ToString());
        return true;
    }
    #endregion

    #region Members

    public required long NoteId { get; init; }
    public required long ParentId { get; init; }
    public required DateTime? Created_At_Utc { get; init; }
    public required DateTime? Updated_At_Utc { get; init; }

    #endregion
}
