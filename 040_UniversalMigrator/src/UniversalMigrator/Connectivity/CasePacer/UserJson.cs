/*
 * Full user record that extends PersonJson with a user name, which the debugger display appends
 * after the inherited data.
 */
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer
{
    public record UserJson : PersonJson
    {
        public string UserName { get; init; }

        /// <inheritdoc />
        public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.UserName);
    }
}
