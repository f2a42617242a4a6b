/*
 * Holds the detailed record of one document packet as read from JSON and renders it as
 * record-style text that lists every property. Its debugger display adds nothing to the base
 * record's display.
 */
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public record DocumentPacketGetJson : JsonRecord
{
    public string? DocumentPacketId { get; init; }

    public string? CardId { get; init; }

    public string? MatterId { get; init; }

    public string? PacketNumber { get; init; }

    public string? PacketLocation { get; init; }

    public string? Memo { get; init; }

    public long RowVersion { get; init; }

    /// <summary>
    /// Unlike the boolean flag on the search record, Deleted is a number here.
    /// </summary>
    public long Deleted { get; init; }

    public long? PacketNumberAuto { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    /// <summary>
    /// Produces text such as "LeapDocumentPacketGetJson { DocumentPacketId = ..., PacketNumberAuto
    /// = ... }". The space before the closing brace is added only when PrintMembers reports output,
    /// which it does on every call.
    /// </summary>
    public override string ToString()
    {
        StringBuilder Builder = new StringBuilder();
        Builder.Append("LeapDocumentPacketGetJson");
        Builder.Append(" { ");
        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }

        Builder.Append('}');
        return Builder.ToString();
    }

    /// <summary>
    /// Writes the base members first and adds a comma only if the base wrote something. A null
    /// string leaves its label with nothing after it.
    /// </summary>
    protected override bool PrintMembers(StringBuilder Builder)
    {
        if (base.PrintMembers(Builder))
        {
            Builder.Append(", ");
        }

        Builder.Append("DocumentPacketId = ");
        Builder.Append((object?)DocumentPacketId);
        Builder.Append(", CardId = ");
        Builder.Append((object?)CardId);
        Builder.Append(", MatterId = ");
        Builder.Append((object?)MatterId);
        Builder.Append(", PacketNumber = ");
        Builder.Append((object?)PacketNumber);
        Builder.Append(", PacketLocation = ");
        Builder.Append((object?)PacketLocation);
        Builder.Append(", Memo = ");
        Builder.Append((object?)Memo);
        Builder.Append(", RowVersion = ");
        Builder.Append(RowVersion.ToString());
        Builder.Append(", Deleted = ");
        Builder.Append(Deleted.ToString());
        Builder.Append(", PacketNumberAuto = ");
        // A null PacketNumberAuto prints as nothing, because ToString on an empty nullable returns
        // an empty string.
        Builder.Append(PacketNumberAuto.ToString());
        return true;
    }
}
