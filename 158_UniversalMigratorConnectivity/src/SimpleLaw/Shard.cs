/*
 * Holds the three host strings needed to reach one shard. ShardExtensions builds the OAuth
 * authorize callback address from the authentication host. Shards supplies a fixed staging shard.
 * Shards.TryParse turns user input into a shard, using the parsed address for all three strings.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace UniversalMigrator.Connectivity.SimpleLaw;

/// <summary>
/// Strings required to connect to a constellation shard.
/// </summary>
public record Shard : DisplayRecord {
  /// <summary>
  /// Name of the instance for display and serialize/deserialize purposes.
  /// </summary>
  public required string Name {
    get;
    init;
  }

  /// <summary>
  /// Hostname to use access this instance.
  /// </summary>
  public required string HostName {
    get;
    init;
  }

  /// <summary>
  /// Hostname to use to get authorization through OAuth.
  /// </summary>
  public required string AuthenticationHostName {
    get;
    init;
  }

  /// <summary>
  /// Adds Name to the display's data part and HostName to its postfix, after whatever the base
  /// display contributes.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
    .Data.Add(Name).Postfix.Add(HostName);

  public override string ToString() {
    StringBuilder Builder = new();
    _ = Builder.Append(nameof(Shard));
    _ = Builder.Append(" { ");
    if (PrintMembers(Builder)) _ = Builder.Append(' ');
    _ = Builder.Append('}');
    return Builder.ToString();
  }
  protected override bool PrintMembers(StringBuilder builder) {
    if (base.PrintMembers(builder)) _ = builder.Append(", ");
    _ = builder.Append("Name = ");
    _ = builder.Append (Name);
    _ = builder.Append(", ");
    _ = builder.Append("HostName = ");
    _ = builder.Append (HostName);
    _ = builder.Append(", ");
    _ = builder.Append("AuthenticationHostName = ");
    _ = builder.Append (AuthenticationHostName);
    return true;
  }
}

public static class ShardExtensions {
  /// <summary>
  /// Plain concatenation with no slash or scheme handling. For Staging this gives
  /// "r2.legalserver.org/connect/authorize/callback".
  /// </summary>
  public static string AuthorizationUri(this Shard This) => This.AuthenticationHostName + "/connect/authorize/callback";
}

public static class Shards {
  public static Shard Staging { get; } = new() {
    Name = "r2staging",
    HostName = "r2.legalserver.org",
    AuthenticationHostName = "r2.legalserver.org"
  };
  public static Shard? TryParse(string? Input) =>
    (from I in new[] {Input, "http://" + Input}
     let X = Uri.TryCreate(I, UriKind.Absolute, out Uri? U) ? U : null
     where X is not null
     select new Shard() {Name = X.ToString(), HostName = X.ToString(), AuthenticationHostName = X.ToString()})
    .FirstOrDefault();
}
