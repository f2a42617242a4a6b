using System;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Harvest;

/// <summary>
/// A Harvest invoice message.
/// </summary>
public record InvoiceMessageJson : JsonBase
{
    /// <summary>
    /// The name of who the message is from.
    /// </summary>
    public string? Sent_By { get; init; }

    /// <summary>
    /// The email of who the message is from.
    /// </summary>
    public string? Sent_By_Email { get; init; }

    /// <summary>
    /// The account the message is from.
    /// </summary>
    public string? Sent_From { get; init; }

    /// <summary>
    /// The email the message is from.
    /// </summary>
    public string? Sent_From_Email { get; init; }

    /// <summary>
    /// Whether or not to include a link to the client invoice in the message.
    /// </summary>
    public bool Include_Link_To_Client_Invoice { get; init; }

    /// <summary>
    /// Whether or not to send a copy of the message to the person who the message is from.
    /// </summary>
    public bool Send_Me_A_Copy { get; init; }

    /// <summary>
    /// Whether the message is a thank you message.
    /// </summary>
    public bool Thank_You { get; init; }

    /// <summary>
    /// Whether the message is a reminder.
    /// </summary>
    public bool Reminder { get; init; }

    /// <summary>
    /// The date to schedule the reminder.
    /// </summary>
    public DateTimeOffset? Send_Reminder_On { get; init; }

    /// <summary>
    /// Whether or not to attach a PDF of the invoice to the message.
    /// </summary>
    public bool Attach_Pdf { get; init; }

    /// <summary>
    /// The type of message event created. Possible values are send and re-send.
    /// </summary>
    public string? Event_Type { get; init; }

    /// <summary>
    /// The list of recipients of the message.
    /// </summary>
    public ImmutableArray<MessageRecipientJson>? Recipients { get; init; }

    /// <summary>
    /// The subject line of the message.
    /// </summary>
    public string? Subject { get; init; }

    /// <summary>
    /// The body text of the message.
    /// </summary>
    public string? Body { get; init; }

    /// <inheritdoc/>.
    public override string ToString()
    {
        // The output takes the form "InvoiceMessageJson { ... }", with a space before the closing
        // brace because PrintMembers always returns true.
        var Result = new System.Text.StringBuilder();
        Result.Append(@"InvoiceMessageJson").Append(" { ");
        if (PrintMembers(Result))
        {
            Result.Append(' ');
        }

        Result.Append('}');
        return Result.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // The comma is added only when JsonBase printed members, so no stray separator begins the
        // list.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(@"Sent_By").Append(" = ");
        // Null strings print as nothing after " = " because Append(object) skips null.
        builder.Append((object?)Sent_By);
        builder.Append(", ");
        builder.Append(@"Sent_By_Email").Append(" = ");
        builder.Append((object?)Sent_By_Email);
        builder.Append(", ");
        builder.Append(@"Sent_From").Append(" = ");
        builder.Append((object?)Sent_From);
        builder.Append(", ");
        builder.Append(@"Sent_From_Email").Append(" = ");
        builder.Append((object?)Sent_From_Email);
        builder.Append(", ");
        builder.Append(@"Include_Link_To_Client_Invoice").Append(" = ");
        builder.Append(Include_Link_To_Client_Invoice.ToString());
        builder.Append(", ");
        builder.Append(@"Send_Me_A_Copy").Append(" = ");
        builder.Append(Send_Me_A_Copy.ToString());
        builder.Append(", ");
        builder.Append(@"Thank_You").Append(" = ");
        builder.Append(Thank_You.ToString());
        builder.Append(", ");
        builder.Append(@"Reminder").Append(" = ");
        builder.Append(Reminder.ToString());
        builder.Append(", ");
        builder.Append(@"Send_Reminder_On").Append(" = ");
        builder.Append(Send_Reminder_On.ToString());
        builder.Append(", ");
        builder.Append(@"Attach_Pdf").Append(" = ");
        builder.Append(Attach_Pdf.ToString());
        builder.Append(", ");
        builder.Append(@"Event_Type").Append(" = ");
        builder.Append((object?)Event_Type);
        builder.Append(", ");
        builder.Append(@"Recipients").Append(" = ");
        // When Recipients is null this prints nothing; when present it prints the ImmutableArray
        // value itself, not each recipient.
        builder.Append(Recipients.ToString());
        builder.Append(", ");
        builder.Append(@"Subject").Append(" = ");
        builder.Append((object?)Subject);
        builder.Append(", ");
        builder.Append(@"Body").Append(" = ");
        builder.Append((object?)Body);
        return true;
    }

    /// <inheritdoc/>
    public override int GetHashCode()
    {
        // Fields are folded in declaration order, each multiplied into the running hash with
        // wrapping int arithmetic. This order and field list must stay in step with Equals.
        var Result = base.GetHashCode();
        Result = (Result * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Sent_By);
        Result = (Result * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Sent_By_Email);
        Result = (Result * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Sent_From);
        Result = (Result * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Sent_From_Email);
        Result = (Result * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(Include_Link_To_Client_Invoice);
        Result = (Result * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(Send_Me_A_Copy);
        Result = (Result * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(Thank_You);
        Result = (Result * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(Reminder);
        Result = (Result * -1521134295) + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Send_Reminder_On);
        Result = (Result * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(Attach_Pdf);
        Result = (Result * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Event_Type);
        // Recipients is hashed by its underlying array reference, so equal recipient lists held in
        // different arrays give different hashes.
        Result = (Result * -1521134295) + EqualityComparer<ImmutableArray<MessageRecipientJson>?>.Default.GetHashCode(Recipients);
        Result = (Result * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Subject);
        Result = (Result * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Body);
        return Result;
    }

    /// <inheritdoc/>
    public virtual bool Equals(InvoiceMessageJson? other)
        => ((object)this == other) || (base.Equals(other) && EqualityComparer<string?>.Default.Equals(Sent_By, other!.Sent_By) && EqualityComparer<string?>.Default.Equals(Sent_By_Email, other.Sent_By_Email) && EqualityComparer<string?>.Default.Equals(Sent_From, other.Sent_From) && EqualityComparer<string?>.Default.Equals(Sent_From_Email, other.Sent_From_Email) && EqualityComparer<bool>.Default.Equals(Include_Link_To_Client_Invoice, other.Include_Link_To_Client_Invoice) && EqualityComparer<bool>.Default.Equals(Send_Me_A_Copy, other.Send_Me_A_Copy) && EqualityComparer<bool>.Default.Equals(Thank_You, other.Thank_You) && EqualityComparer<bool>.Default.Equals(Reminder, other.Reminder) && EqualityComparer<DateTimeOffset?>.Default.Equals(Send_Reminder_On, other.Send_Reminder_On) && EqualityComparer<bool>.Default.Equals(Attach_Pdf, other.Attach_Pdf) && EqualityComparer<string?>.Default.Equals(Event_Type, other.Event_Type) && EqualityComparer<ImmutableArray<MessageRecipientJson>?>.Default.Equals(Recipients, other.Recipients) && EqualityComparer<string?>.Default.Equals(Subject, other.Subject) && EqualityComparer<string?>.Default.Equals(Body, other.Body));

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
}
