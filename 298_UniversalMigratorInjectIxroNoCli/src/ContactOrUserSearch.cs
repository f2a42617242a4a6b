/*
 * Holds a name and e-mail used as search criteria and shapes how both appear in the record's
 * ToString output and in the debugger display.
 */
using System.Text;

namespace UniversalMigrator.Inject.IxroNo.Clio.Agents;

/// <summary>
/// Search criteria for a contact or user, given by name and e-mail address.
/// </summary>
public record ContactOrUserSearch : DisplayRecord
{
    public string Name { get; init; } = "";

    public string Email { get; init; } = "";
    
    protected override bool PrintMembers (StringBuilder builder)
    {
        // The comma is added only if the base printed something, so the output never starts with a
        // separator.
        if (base.PrintMembers (builder))
        {
            builder.Append (", ");
        }
        
        builder.Append (nameof (Name));
        builder.Append (" = ");
        builder.Append (Name);
        builder.Append (", ");
        builder.Append (nameof (Email));
        builder.Append (" = ");
        builder.Append (Email);
        
        return true;
    }
    
    /// <summary>
    /// Name goes into the data part of the display and Email into its postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder (Builder).Data.Add (Name).Postfix.Add (Email);
}
