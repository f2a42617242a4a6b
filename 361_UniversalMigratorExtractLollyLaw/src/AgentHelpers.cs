/*
 * Shared extension and helper methods for the extractor agents. WithMeta copies audit dates and
 * user ids onto a frame's Final packet, and GetPacketStatus maps the deleted flag to a packet
 * status. The Get…Id helpers build storage keys by passing a table name and the source id to
 * Frame.PrefixId. The last three methods forward to PolymorphicIds and TextMember so they can be
 * called as extensions.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.LollyLaw;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LollyLaw.Agents;

internal static class AgentHelpers
{
    /// <summary>
    /// Mutates This.Final in place and returns the same frame, so calls can be chained. Dates are
    /// always copied. Created.By and Updated.By are set only when the source user id has a value,
    /// and otherwise keep whatever they held. A user id becomes a contact reference through
    /// GetUserId, so it points at the user table.
    /// </summary>
    public static Frame<TPacket> WithMeta<TPacket>(this Frame<TPacket> This, IAuditBase Source)
        where TPacket: Packet, new()
    {
        Frame<TPacket> Result = This;

        This.Final.Created.At = Source.CreatedDate;
        This.Final.Updated.At = Source.UpdatedDate;

        if (Source.CreatedByUserId is long CreatedByUserId)
            This.Final.Created.By = PolymorphicIds.FromContact(GetUserId(CreatedByUserId));

        if (Source.UpdatedByUserId is long UpdatedByUserId)
            This.Final.Updated.By = PolymorphicIds.FromContact(GetUserId(UpdatedByUserId));

        return Result;
    }

    /// <summary>
    /// A deleted source maps to PacketStatus.Deleted; any other source maps to
    /// PacketStatus.Default.
    /// </summary>
    public static PacketStatus GetPacketStatus(this IAuditBase This)
    {
        PacketStatus Result;

        if (This.Deleted) { Result = PacketStatus.Deleted; }
        else { Result = PacketStatus.Default; }

        return Result;
    }

    public static string GetActivityTypeId(string Id)
    {
        return Frame.PrefixId(MigrationDbContextTables.TimeActivityTemplatePacket, Id);
    }

    public static string GetExpenseCategoryId(string Id)
    {
        return Frame.PrefixId(MigrationDbContextTables.ExpenseActivityTemplatePacket, Id);
    }

    public static string GetCommunicationId(long? Id)
    {
        return Frame.PrefixId(MigrationDbContextTables.CommunicationPacket, Id);
    }

    public static string GetUserId(long? Id)
    {
        return Frame.PrefixId(MigrationDbContextTables.UserPacket, Id);
    }

    public static string GetGroupId(long? Id)
    {
        return Frame.PrefixId(MigrationDbContextTables.UserCategoryPacket, Id);
    }

    public static string GetTaskEntryId(long? Id)
    {
        return Frame.PrefixId(MigrationDbContextTables.TaskEntryPacket, Id);
    }

    public static string GetContactId(long? Id)
    {
        return Frame.PrefixId(MigrationDbContextTables.ContactPacket, Id);
    }

    /// <summary>
    /// The composite key needs both parts. If either id is null the result is string.Empty, so the
    /// key is never half-built. For example, ContactId 5 and Id 9 pass "5" and "9" as separate
    /// parts to Frame.PrefixId under the related-entity table.
    /// </summary>
    public static string GetContactRelatedContactId(long? ContactId, long? Id)
    {
        string Result = string.Empty;
        if (ContactId is not null &&
            Id is not null)
            Result = Frame.PrefixId(MigrationDbContextTables.ContactRelatedEntityPacket, $"{ContactId}", $"{Id}");

        return Result;
    }

    public static string GetMatterId(long? Id)
    {
        return Frame.PrefixId(MigrationDbContextTables.MatterPacket, Id);
    }

    public static string GetActivityId(long? Id)
    {
        return Frame.PrefixId(MigrationDbContextTables.TimeActivityPacket, Id);
    }

    public static string GetInvoiceId(long? Id)
    {
        return Frame.PrefixId(MigrationDbContextTables.ArInvoicePacket, Id);
    }

    public static string GetCaseTypeId(long? Id)
    {
        return Frame.PrefixId(MigrationDbContextTables.PracticeAreaPacket, Id);
    }

    /// <summary>
    /// A fixed empty string, for callers that must store an invoice reference where no invoice
    /// applies.
    /// </summary>
    public static string NoInvoiceId { get; } = string.Empty;

    /// <summary>
    /// The pairs whose id and type are both set, without repeats (see PolymorphicIds.AllValid).
    /// </summary>
    public static List<(string Id, string PacketType)> AllValid(this IEnumerable<(string Id, string Type)> This) => PolymorphicIds.AllValid(This);

    /// <summary>
    /// The first pair whose id and type are both set, or a blank pair.
    /// </summary>
    public static (string Id, string Type) FirstValidOrBlank(this IEnumerable<(string Id, string Type)> This) => PolymorphicIds.FirstValidOrBlank(This);

    /// <summary>
    /// The text as HTML when it starts with an HTML tag, else as plain text (see TextMember.FromHtmlOrText).
    /// </summary>
    public static TextMember FromHtmlOrText(this string? This) => TextMember.FromHtmlOrText(This);
}
