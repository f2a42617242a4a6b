/*
 * Holds a base string, a query string and default filter requests, all empty by default. The
 * debugger display shows Base and QueryString.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using CYNOVIA.Clio.Http.Operations;

namespace CYNOVIA.Clio.Http.Uris;

public record UriConfiguration : DisplayRecord
{
  public String Base { get; init; } = "";
  public String QueryString { get; init; } = "";
  public ImmutableArray<FilterRequestJson> DefaultFilters { get; init; } = [];

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Base).Data.Add(QueryString);
}
