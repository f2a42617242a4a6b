/*
 * Holds one document packet as returned by a packet search and renders it both for the debugger
 * and as record-style text. The debugger view uses PacketNumber as the id, the client short name
 * and matter number as data, and the Deleted flag as the status.
 */
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public record DocumentPacketSearchJson : JsonRecord
{
    /// <summary>
    /// A boolean here, while the detailed packet record stores Deleted as a number.
    /// </summary>
    public bool Deleted { get; init; }

    public string? PacketId { get; init; }

    public string? CardId { get; init; }

    public string? MatterId { get; init; }

    public string? PacketNumber { get; init; }

    public string? PacketLocation { get; init; }

    public string? ClientShortName { get; init; }

    public string? MatterNo { get; init; }

    public long RowVersion { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Id.Add(PacketNumber).Data.Add([ClientShortName, MatterNo])
            .Status.IsDeleted(Deleted);
    }

    /// <summary>
    /// Produces text such as "LeapDocumentPacketSearchJson { Deleted = False, PacketId = ...,
    /// RowVersion = 7 }". The boolean prints as "True" or "False".
    /// </summary>
    public override string ToString()
    {
        StringBuilder Builder = new StringBuilder();
        Builder.Append("LeapDocumentPacketSearchJson");
        Builder.Append(" { ");
        if (PrintMembers(Builder))
        {
            Builder.Append(' ');
        }

        Builder.Append('}');
        return Builder.ToString();
    }

    /// <summary>
    /// Base members come first, with a separating comma only if the base wrote any, and then every
    /// property follows in declaration order. Returning true makes ToString add the space before
    /// the closing brace.
    /// </summary>
    protected override bool PrintMembers(StringBuilder Builder)
    {
        if (base.PrintMembers(Builder))
        {
            Builder.Append(", ");
        }

        Builder.Append("Deleted = ");
        Builder.Append(Deleted.ToString());
        Builder.Append(", PacketId = ");
        Builder.Append((object?)PacketId);
        Builder.Append(", CardId = ");
        Builder.Append((object?)CardId);
        Builder.Append(", MatterId = ");
        Builder.Append((object?)MatterId);
        Builder.Append(", PacketNumber = ");
        Builder.Append((object?)PacketNumber);
        Builder.Append(", PacketLocation = ");
        Builder.Append((object?)PacketLocation);
        Builder.Append(", ClientShortName = ");
        Builder.Append((object?)ClientShortName);
        Builder.Append(", MatterNo = ");
        Builder.Append((object?)MatterNo);
        Builder.Append(", RowVersion = ");
        Builder.Append(RowVersion.ToString());
        return true;
    }
}
