/*
 * Holds the state for one item of a Vimeo user's content: the API client, the user and its id, a
 * folder name path alongside an object path, the item itself and its parent. The client comes
 * through the constructor, and every other member must be set in the initializer. A
 * with-expression copies all members and replaces only the ones it names. The debugger display
 * shows Content's type and the joined folder path, and the ToString and PrintMembers pair writes
 * every member by hand.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.Vimeo;

namespace UniversalMigrator.Extract.Vimeo.Agents;

internal record DocumentFileContext : DisplayRecord
{
  public DocumentFileContext(ApiClient ApiClient)
  {
    this.ApiClient = ApiClient;
  }

  /// <summary>
  /// Left out of JSON serialization, yet PrintMembers still writes it, so ToString shows the
  /// client.
  /// </summary>
  [JsonIgnore]
  public ApiClient ApiClient { get; init; }

  public required UserJson User { get; init; }

  public required long UserId { get; init; }

  public required ImmutableArray<string> FolderPath { get; init; }
  public required ImmutableArray<object> ObjectPath { get; init; }

  /// <summary>
  /// Holds the current item, but WithError can put an Exception here, so readers should not assume
  /// a document type.
  /// </summary>
  public required object Content { get; init; }

  public required object Parent { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
  {
    return base.GetDebuggerDisplayBuilder(Builder)
      .Type.Add(Content?.GetType()?.GetFriendlyName())
      .Data.Add(FolderPath.JoinPath());
  }

  public override string ToString()
  {
    StringBuilder builder = new();

    builder.Append(nameof(DocumentFileContext));
    builder.Append(" { ");
    // PrintMembers here always returns true, so a space always comes after the last member and
    // before the closing brace.
    if (PrintMembers(builder))
    {
      builder.Append(' ');
    }
    builder.Append('}');
    return builder.ToString();
  }

  protected override bool PrintMembers(StringBuilder builder)
  {
    // The separator is written only when the base record printed members, so the output never
    // starts with a comma.
    if (base.PrintMembers(builder))
    {
      builder.Append(", ");
    }

    builder.Append(nameof(ApiClient));
    builder.Append(" = ");
    builder.Append(ApiClient);
    builder.Append(", ");
    builder.Append(nameof(User));
    builder.Append(" = ");
    builder.Append(User);
    builder.Append(", ");
    builder.Append(nameof(UserId));
    builder.Append(" = ");
    builder.Append(UserId.ToString());
    builder.Append(", ");
    builder.Append(nameof(FolderPath));
    builder.Append(" = ");
    builder.Append(FolderPath.ToString());
    builder.Append(", ");
    builder.Append(nameof(ObjectPath));
    builder.Append(" = ");
    builder.Append(ObjectPath.ToString());
    builder.Append(", ");
    builder.Append(nameof(Content));
    builder.Append(" = ");
    builder.Append(Content);
    builder.Append(", ");
    builder.Append(nameof(Parent));
    builder.Append(" = ");
    builder.Append(Parent);

    return true;
  }
}
