/*
 * Turns a legacy message status string into a MessageStatus value, ignoring case.
 */
using System;

#pragma warning disable CS0105
using Framework;
#pragma warning restore CS0105

namespace UniversalMigrator.Extract.Docketwise.Legacy;

internal static class MessageStatuses
{
    /// <summary>
    /// A null input yields a null switch value, which lands on Unknown, as does any unlisted text
    /// such as "queued".
    /// </summary>
    public static MessageStatus Parse(string? Input) => Input?.ToUpperInvariant() switch
    {
        "IMPORTED" => MessageStatus.Imported,
        "DRAFT" => MessageStatus.Draft,
        "SENT" => MessageStatus.Sent,
        _ => MessageStatus.Unknown
    };
}
