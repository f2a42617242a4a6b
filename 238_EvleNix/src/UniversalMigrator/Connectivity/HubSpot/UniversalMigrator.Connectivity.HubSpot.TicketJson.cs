/*
 * Ticket record that keeps all its data in the inherited Properties map. The debugger display
 * pulls the type, subject and priority from that map, and hashing and printing rely on the base
 * record.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.HubSpot;

public partial record TicketJson : CustomObjectJson
{
    #region Constructor overloads

    public TicketJson() {}

    #endregion

    #region Methods

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Priority, not a status key, feeds the Status section.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Properties?.TryGetValue(CustomProperties.Ticket_Type))
            .Data.Add(Properties?.TryGetValue(CustomProperties.Ticket_Subject))
            .Status.Add(Properties?.TryGetValue(CustomProperties.Ticket_Priority));
    }

    #endregion

    #region Hash codes

    public override int GetHashCode()
    {
        unchecked
        {
            return base.GetHashCode();
        }
    }

    public override string ToString()
    {
        var builder = new StringBuilder();

        builder.Append($"{nameof(TicketJson)} {{ ");

        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');

        return builder.ToString();

    }

    /// <summary>
    /// Forwarding the base result means ToString adds no trailing space when the base reports that
    /// it printed nothing.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }

    #endregion
}
