/*
 * Describes the signed-in party that UserEndpoint.GetMeAsync returns. It adds email and user name
 * to the inherited party fields, and the debugger display shows both.
 */
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer
{
    public record MeJson : PartyJsonBase
    {
        public string Email { get; init; }

        public string UserName { get; init; }

        /// <inheritdoc />
        public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Email).Postfix.Add([this.DisplayName, this.UserName]);
    }
}
