/*
 * Adds UserName and Password to the fields AuthorizationCsv carries for a user CSV row.
 */
using CsvHelper;

namespace UniversalMigrator.Agents
{
    [CsvRecord]
    public partial record UserCsv : AuthorizationCsv
    {
        public string UserName { get; init; }
        public string Password { get; init; }

        /// <summary>
        /// Appends both values to the debugger display the base builds.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.AddMapping(UserName, Password);
    }
}
