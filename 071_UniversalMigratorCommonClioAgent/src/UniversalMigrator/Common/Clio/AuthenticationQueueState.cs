/*
 * Carries the application key and the login id that ride inside the OAuth state. The helpers
 * convert the state to and from JSON with the named-enum serializer.
 */
using CYNOVIA.Clio.Http.Responses;
using System.Text;

namespace UniversalMigrator.Common.Clio;

public record AuthenticationQueueState : DisplayRecord
{
    public string? Key { get; init; }

    /// <summary>
    /// The random id of the login this state was handed out with.
    /// </summary>
    public string? Request { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Key);

    /// <summary>
    /// Builds text like AuthenticationQueueState { Key = abc } when the base prints nothing;
    /// Request is left out.
    /// </summary>
    public override string ToString()
    {
        StringBuilder s = new();

        s.Append(nameof(AuthenticationQueueState));
        s.Append(" { ");

        if (PrintMembers(s))
        {
            s.Append(' ');
        }

        s.Append('}');

        return s.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(Key));
        builder.Append(" = ");
        builder.Append(Key);

        return true;
    }
}

public static class AuthenticationQueueStateHelpers
{
    public static string ConvertToString(AuthenticationQueueState State)
        => System.Text.Json.ConfiguredJsonSerializers.NamedEnums.Serialize(State);

    /// <summary>
    /// Returns null when the serializer yields null, so callers must check before use.
    /// </summary>
    public static AuthenticationQueueState? ConvertFromString(string State)
        => System.Text.Json.ConfiguredJsonSerializers.NamedEnums.Deserialize<AuthenticationQueueState>(State);
}
