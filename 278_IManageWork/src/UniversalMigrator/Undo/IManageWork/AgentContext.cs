/*
 * Context record that adds the API client, user and library to the base concurrent-agent context.
 * Its text output lists those three after whatever members the base record prints.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.IManageWork;

namespace UniversalMigrator.Undo.IManageWork;

internal record AgentContext : ConcurrentInjectorAgent9Context
{
  public required ApiClient   ApiClient { get; init; }
  public required UserJson    User      { get; init; }
  public required LibraryJson Library   { get; init; }

  public override string ToString()
  {
    var builder = new StringBuilder();

    builder.Append($"{nameof(AgentContext)}: {{");

    if (PrintMembers(builder))
    {
      builder.Append(' ');
    }

    builder.Append('}');

    return builder.ToString();
  }

  protected override Boolean PrintMembers(StringBuilder builder)
  {
    // The comma is added only when the base printed something, so the output never begins with a
    // stray separator.
    if (base.PrintMembers(builder))
    {
      builder.Append(", ");
    }

    builder.Append($"{nameof(ApiClient)}: {ApiClient}");
    builder.Append($", {nameof(User)}: {User}");
    builder.Append($", {nameof(Library)}: {Library}");

    // Returning true makes `ToString` add a space before the closing brace.
    return true;
  }
}
