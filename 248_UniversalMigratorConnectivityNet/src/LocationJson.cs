/*
 * Holds a location with account and cabinet strings, both empty by default, and adds them to the
 * debugger display.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record LocationJson : JsonRecord
{
            // Cab account number.
    public String Account { get; init; } = String.Empty;

                // The unique GUID of the cabinet.
    public String Cabinet { get; init; } = String.Empty;

#region    DisplayBuilder GetDebuggerDisplayBuilder()
    /// <summary>
    /// Adds Cabinet before Account to the base builder's data, each with its own label.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder )
        .Data.AddExpression( this.Cabinet,  "Cabinet GUID" )
        .Data.AddExpression( this.Account,  "Account #" );
#endregion
}
