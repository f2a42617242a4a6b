/*
 * Holds a user's name identifier and its issuer, as nested in UserJson, and shows only NameId in
 * the debugger text.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Sharepoint
{
    public record UserJsonId : DisplayRecord
    {
        public string NameId { get; init; }
        public string NameIdIssuer { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                       .Data.Add(NameId);
        }
    }
}
