namespace UniversalMigrator.Extract.ClinicCases.Legacy;

/// <summary>
/// Represents a comment by <see cref="Journal.Reader_UserName"/>.
/// </summary>
/// <remarks>From JSON <see cref="Journal.Comments"/> field.</remarks>
internal record JournalPhpComment : DisplayRecord
{
    /// <summary>
    /// The OID.
    /// </summary>
    /// <example>"5566037b346f421fc2adc2ff5c6bbe41"</example>
    public string Id {get; init; }

    /// <summary>
    /// The user login name of the author of the comment.
    /// </summary>
    public string By { get; init; }

    /// <summary>
    /// The comment body text.
    /// </summary>
    public string Text { get; init; }

    /// <summary>
    /// The date and time when the comment was created.
    /// </summary>
    /// <example>"2024-01-23 12:15"</example>
    public string Time { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The comment id goes into the Id slot and the text into Data; the author and time are
        // left out of the debug view.
        return base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id).Data.Add(Text);
    }
}
