/*
 * Turns a legacy message type string into a MessageKind value.
 */
using System;

#pragma warning disable CS0105
using Framework;
#pragma warning restore CS0105

namespace UniversalMigrator.Extract.Docketwise.Legacy;

internal static class MessageKinds
{
    public static MessageKind Parse(string? Input)
    {
        // The match ignores case, so "email" and "eMail" both give Email; null and any other text
        // give Unknown.
        return Input?.ToUpperInvariant() == "EMAIL"
            ? MessageKind.Email
            : MessageKind.Unknown;
    }
}
