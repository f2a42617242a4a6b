/*
 * Holds a recipient's name and email, deriving from DisplayRecord rather than JsonBase; its
 * debugger display shows the email, with the name postfixed.
 */
using System.Web;

namespace UniversalMigrator.Connectivity.Harvest;

public record MessageRecipientJson: DisplayRecord
{
    public string? Name { get; init; }
    public string? Email { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Email)
            .Postfix.Add(Name);
    }
}
