/*
 * Carries the sign-in state (where to return, which application key, and a request id) and
 * converts it to and from JSON text. The text travels as the sign-in state and is parsed back when
 * the callback arrives.
 */
using System.Text.Json;
using Framework;

#nullable enable

namespace UniversalMigrator.Common.RocketMatter;

public record AuthenticationQueueState
    : DisplayRecord
{
    public string? Redirect_To { get; init; }

    public string? Key { get; init; }

    public string? Request { get; init; }

    /// <summary>
    /// The debugger view shows Redirect_To and Key but leaves out Request.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Redirect_To)
        .Data.Add(Key);
}

public static class AuthenticationQueueStateHelpers
{
    public static string ConvertToString(AuthenticationQueueState State)
        => ConfiguredJsonSerializers.NamedEnums.Serialize(State);

    /// <summary>
    /// Returns null when the JSON deserializes to nothing.
    /// </summary>
    public static AuthenticationQueueState? ConvertFromString(string State)
       => ConfiguredJsonSerializers.NamedEnums.Deserialize<AuthenticationQueueState>(State);
}
