/*
 * Shared base record for this namespace's JSON types, adding an External_Id__c string to
 * NamedJsonBase.
 */
namespace UniversalMigrator.Connectivity.Seltalio.Json
{
    public record ExternalJsonBase : UniversalMigrator.Connectivity.SalesForceBase.Json.NamedJsonBase
    {
        public string External_Id__c { get; init; }

        /// <summary>
        /// This only delegates to the base, so External_Id__c does not appear in the debugger
        /// display.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) { return base.GetDebuggerDisplayBuilder(Builder); }
    }
}
