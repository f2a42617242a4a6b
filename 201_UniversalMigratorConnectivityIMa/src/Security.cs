/*
 * Builds the JSON content of a security change command, with an optional default security, entries
 * to grant and entries to revoke. GetNextContent adds to the base ExpandoObject one step at a
 * time, and each absent Optional is left out. The add and remove lists become plain dictionaries
 * whose enum values are written as lowercase names. The extension methods name each property from
 * the caller's argument text through CallerArgumentExpression.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.IManageWork;

public record SecurityCommand : CommandBase
{
    public Optional<DefaultSecurity> DefaultSecurity { get; init; }

    public Optional<ImmutableArray<AddSecurityCommand>> Add { get; init; }

    public Optional<ImmutableArray<RemoveSecurityCommand>> Remove { get; init; }

    /// <summary>
    /// AddCustom lowercases the argument text as written, so the key here becomes
    /// "this.defaultsecurity".
    /// </summary>
    protected override ExpandoObject GetNextContent()
        => base.GetNextContent()
        .AddCustom(this.DefaultSecurity)
        .AddProperty(this.Add, nameof(this.Add), GetAdd)
        .AddProperty(this.Remove, nameof(this.Remove), GetRemove);

    /// <summary>
    /// Each entry becomes a dictionary with Id, a "UserOrGroup" key holding the lowercased name of
    /// Type, and the lowercased AccessLevel name; an empty array gives an empty list.
    /// </summary>
    protected static List<object> GetAdd(ImmutableArray<AddSecurityCommand> Values)
    {
        var NextContent = new List<object>();
        foreach (var Value in Values)
        {
            var Entry = new Dictionary<string, object?>() {
                            { nameof(AddSecurityCommand.Id), Value.Id },
                            { nameof(UserOrGroup), Value.Type.ToString().ToLowerInvariant() },
                            { nameof(AddSecurityCommand.AccessLevel), Value.AccessLevel.ToString().ToLowerInvariant() }
                        };

            NextContent.Add(Entry);
        }

        return NextContent;
    }

    /// <summary>
    /// Same shape as GetAdd without an access level; nameof(AddSecurityCommand.Id) is simply the
    /// text "Id".
    /// </summary>
    protected static List<object> GetRemove(ImmutableArray<RemoveSecurityCommand> Values)
    {
        var NextContent = new List<object>();
        foreach (var Value in Values)
        {
            var Entry = new Dictionary<string, object?>() {
                            { nameof(AddSecurityCommand.Id), Value.Id },
                            { nameof(UserOrGroup), Value.Type.ToString().ToLowerInvariant() }
                        };

            NextContent.Add(Entry);
        }

        return NextContent;
    }
}
public record AddSecurityCommand : IdRecord<string>
{
    public required UserOrGroup Type { get; init; }
    public required AccessLevel AccessLevel { get; init; }
    /// <summary>
    /// The debugger display adds the principal type, then shows the access level as a postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(this.Type)
        .Postfix.AddExpression(this.AccessLevel);
}
public record RemoveSecurityCommand : IdRecord<string>
{
    public required UserOrGroup Type { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(this.Type);
}

internal static class __ExpandoObjectExtensions
{
    /// <summary>
    /// Adds nothing when the Optional is absent or no argument text was captured.
    /// </summary>
    public static ExpandoObject AddCustom<T>(this ExpandoObject This, Optional<T> Value, [CallerArgumentExpression(nameof(Value))] string? PropertyPath = default)
    {
        var ReturnValue = This;

        if (Value.IsPresent && PropertyPath.IsNotBlank())
        {
            var PropertyID = PropertyPath.ToLowerInvariant();
            ReturnValue = This.AddProperty(Value, PropertyID);
        }

        return ReturnValue;
    }

    /// <summary>
    /// The property name comes from the caller's argument text; a blank name throws, and whether
    /// the value is non-blank is passed as the third argument to AddProperty.
    /// </summary>
    public static ExpandoObject AddIfNotBlank(this ExpandoObject This, Optional<string?> Value, [CallerArgumentExpression(nameof(Value))] string? name = default)
    {
        if (name.IsBlank())
        {
            throw new ArgumentOutOfRangeException("""[CallerMemberName]""", $"""The Caller Member Name cannot be null. If you are seeing this, then the '{nameof(__ExpandoObjectExtensions)}.{nameof(AddIfNotBlank)}' method was called manually instead of being triggered by the JSON serializer for IManageWork types.""");
        }

        return This.AddProperty(Value, name!, Value.Value.IsNotBlank());
    }
}
