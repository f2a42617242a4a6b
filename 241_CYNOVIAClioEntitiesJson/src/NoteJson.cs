using System;
using System.Collections.Immutable;
using System.Text;

namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
///     This record stores data about a Note.
///     <br />
/// </summary>
public record NoteJson : JsonBase<long, NoteJson>
{
    public IdReferenceJson<long, ContactJson>? Contact { get; init; }

    public IdReferenceJson<long, MatterJson>? Matter { get; init; }

    public IdReferenceJson<long, UserJson>? Author { get; init; }

    /// <summary>
    /// Record equality on ImmutableArray compares the backing array, not its elements. Two notes
    /// holding equal entries in separate arrays therefore compare unequal.
    /// </summary>
    public ImmutableArray<IdReferenceJson<long, ActivityJson>>? Time_Entries { get; init; }

    public ImmutableArray<NotificationEventSubscriber>? Notification_Event_Subscribers { get; init; }

    public string? Subject { get; init; }

    public string? Detail { get; init; }

    public TextFormat? Detail_Text_Type { get; init; }

    public DateTimeOffset? Date { get; init; }

    /// <summary>
    /// Only Subject is added, so notes with a null Subject show just the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).WithData(Subject);
    }

    /// <summary>
    /// This keeps the "TypeName { members }" shape. PrintMembers always returns true, so a space
    /// always comes before '}'.
    /// </summary>
    public override string ToString()
    {
        var Self = this;
        StringBuilder Builder = new();

        // Start the format.
        Builder.Append($"{Self.GetType().Name} {{ ");

        // Append all of the data members.
        if (Self.PrintMembers(Builder))
            // Prepend a space for formatting.
            Builder.Append(' ');

        // Close the format.
        Builder.Append('}');
        var Result = Builder.ToString();

        return Result;
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        var Self = this;

        // Base members are printed before this record's own fields, and the comma is written only
        // if the base appended some.
        var PrintMembers = base.PrintMembers(builder);

        // Append the comma and space if we've already appended members.
        if (PrintMembers)
            builder.Append(", ");

        builder.Append($"Contact = {Self.Contact}, ");
        builder.Append($"Matter = {Self.Matter}, ");
        builder.Append($"Author = {Self.Author}, ");
        // A null array prints as nothing; a present one prints through ImmutableArray's own
        // ToString.
        builder.Append($"Time_Entries = {Self.Time_Entries?.ToString()}, ");
        builder.Append($"Notification_Event_Subscribers = {Self.Notification_Event_Subscribers?.ToString()}, ");
        builder.Append($"Subject = {Self.Subject}, ");
        // Detail is written raw, whatever its Detail_Text_Type, so markup or line breaks appear
        // unchanged in the text.
        builder.Append($"Detail = {Self.Detail}, ");
        builder.Append($"Detail_Text_Type = {Self.Detail_Text_Type?.ToString()}, ");
        builder.Append($"Date = {Self.Date?.ToString()}");

        // We return true indicating that we have aleady printed
        // some members.
        return true;
    }
}
