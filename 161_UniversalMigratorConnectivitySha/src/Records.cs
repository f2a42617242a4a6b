/*
 * Records bound from user profile JSON, with debugger display text and lookups of named profile
 * properties. Also holds the Shard record, its two fixed instances, parsing of a shard from text,
 * and a test of whether a row dictionary carries the key that marks a shard.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Sharepoint;

using Search;

public record UserProfileJson : DisplayRecord
{
  public string? AccountName { get; init; }

  public ImmutableArray<object>? DirectReports { get; init; }
  public string? DisplayName { get; init; }
  public string? Email { get; init; }
  public ImmutableArray<object>? ExtendedManagers { get; init; }
  public ImmutableArray<string>? ExtendedReports { get; init; }
  /// <summary>
  /// Non-nullable, so it stays false when the JSON omits it.
  /// </summary>
  public bool IsFollowed { get; init; }
  public object? LatestPost { get; init; }
  public ImmutableArray<object>? Peers { get; init; }
  public string? PersonalSiteHostUrl { get; init; }
  public string? PersonalUrl { get; init; }
  public object? PictureUrl { get; init; }
  public object? Title { get; init; }
  public ImmutableArray<UserProfileJsonProperty>? UserProfileProperties { get; init; }
  public string? UserUrl { get; init; }

  /// <summary>
  /// The debugger display shows only DisplayName.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
    base.GetDebuggerDisplayBuilder(Builder)
      .Data.Add(DisplayName);
}

public static class UserProfileJsonPropertyExtensions
{
  /// <summary>
  /// Each named accessor calls Property with a fixed key.
  /// </summary>
  public static string? FirstName(this ImmutableArray<UserProfileJsonProperty>? This) => Property(This, "FirstName");
  public static string? LastName(this ImmutableArray<UserProfileJsonProperty>? This) => Property(This, "LastName");
  public static string? WorkPhone(this ImmutableArray<UserProfileJsonProperty>? This) => Property(This, "WorkPhone");
  public static string? Title(this ImmutableArray<UserProfileJsonProperty>? This) => Property(This, "Title");
  public static string? Department(this ImmutableArray<UserProfileJsonProperty>? This) => Property(This, "Department");
  public static string? UserName(this ImmutableArray<UserProfileJsonProperty>? This) => Property(This, "UserName");
  /// <summary>
  /// A null array is treated as empty. The first entry whose key matches exactly, with case,
  /// supplies the Value. When no entry matches, the result is null, and later duplicates are
  /// ignored.
  /// </summary>
  public static string? Property(this ImmutableArray<UserProfileJsonProperty>? This, string Name) =>
    This.EmptyIfNull().Where(x => x.Key.AsText().Equals(Name)).Select(x => x.Value).FirstOrDefault();
}

public record UserProfileJsonProperty : DisplayRecord
{
  public string? Key { get; init; }
  public string? Value { get; init; }
  public string? ValueType { get; init; }

  /// <summary>
  /// The debugger display shows ValueType as the type and Key with Value as a name and value pair.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
    base.GetDebuggerDisplayBuilder(Builder)
      .Type.Add(ValueType)
      .Data.AddNameValue(Key, Value);
}

public record Shard : DisplayRecord
{
  public required string Name { get; init; }
  public required string Uri { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
    base.GetDebuggerDisplayBuilder(Builder)
      .Data.Add(Name)
      .Postfix.Add(Uri);
}

public static class Shards
{
  /// <summary>
  /// These are fixed instances. The Uri of Default is the word default, not an absolute URI.
  /// </summary>
  public static Shard None { get; } = new Shard { Name = "<none>", Uri = "<none>" };
  public static Shard Default { get; } = new Shard { Name = "<default>", Uri = "default" };

  public static Shard? TryParse(string Input)
  {
    Shard? Shard = default;
    var Inputs = new[] { Input, $"https://{Input}" };
    foreach (var Item in Inputs)
    {
      if (System.Uri.TryCreate(Item, UriKind.Absolute, out var Uri))
      {
        Shard = new Shard
        {
          Uri = Uri.ToString(),
          Name = Uri.ToString(),
        };
        break;
      }
    }
    return Shard;
  }

  /// <summary>
  /// Returns true only when every required key is present. With the single DocId key, an empty
  /// dictionary or one lacking an exact, case-sensitive DocId key yields false.
  /// </summary>
  public static bool IsShard(Dictionary<string, string> Input)
  {
    var Result = true;
    var RequiredKeys = new[] { nameof(StreamItemJson.DocId) };
    foreach (var Key in RequiredKeys)
      Result &= Input.Keys.Where(x => x.AsText().Equals(Key)).Any();
    return Result;
  }
}
