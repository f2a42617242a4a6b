/*
 * Turns the OAuth state payload into a JSON string and back using the NamedEnums serializer. Both
 * directions must use the same serializer, or the state that AuthenticationQueue embeds in the
 * redirect will not parse when the callback arrives.
 */
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Linq.Expressions;
using System.Net.Http;
using System.Runtime;
using EnumsNET;
using Framework;
using Framework.Text.Json;
using Framework.Threading;

namespace UniversalMigrator.Common.MailChimp;

public static class AuthenticationQueueStateHelpers
{
    public static string ConvertToString(AuthenticationQueueState State)
    {
        return ConfiguredJsonSerializers.NamedEnums.Serialize(State);
    }

    public static AuthenticationQueueState ConvertFromString(string State)
    {
        return ConfiguredJsonSerializers.NamedEnums.Deserialize<AuthenticationQueueState>(State);
    }
}
