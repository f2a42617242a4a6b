/*
 * Response envelope with one nullable property per payload kind, plus extensions that pull every
 * payload of a requested type out of it. ToImmutableArray checks the payload properties in a fixed
 * order and collects both single objects and arrays whose type matches, and FirstOrDefault takes
 * the first of those.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace UniversalMigrator.Connectivity.Wix;

public record ResponseJson : DisplayRecord
{
  public ResponseJsonPagingMetadata? PagingMetadata { get; init; }
  public ResponseJsonPaging? Paging { get; init; }
  public ImmutableArray<CampaignJson>? Campaigns { get; init; }
  public ImmutableArray<CampaignRecipientJson>? Recipients { get; init; }
  public ContactJson? Contact { get; init; }
  public ImmutableArray<ContactJson>? Contacts { get; init; }
  public ImmutableArray<ContactLabelJson>? Labels { get; init; }
  public ImmutableArray<ContactCustomFieldDefinitionJson>? Fields { get; init; }
  public ApplicationInstanceJson? Instance { get; init; }
  public SiteJson? Site { get; init; }
}
public static class ResponseJsonExtensions
{
  /// <summary>
  /// Returns default when no payload of type TJson is present.
  /// </summary>
  public static TJson? FirstOrDefault<TJson>(this ResponseJson This)
  {
    return This.ToImmutableArray<TJson>().FirstOrDefault();
  }

  public static ImmutableArray<TJson> ToImmutableArray<TJson>(this ResponseJson This)
  {
    // Result order follows this list. When This is null, every entry is null, matches neither test
    // and yields an empty array.
    var Sources = new System.Collections.Generic.List<object?>();
    Sources.Add(This?.Campaigns);
    Sources.Add(This?.Recipients);
    Sources.Add(This?.Contact);
    Sources.Add(This?.Contacts);
    Sources.Add(This?.Labels);
    Sources.Add(This?.Fields);
    Sources.Add(This?.Instance);
    Sources.Add(This?.Site);

    var Results = new System.Collections.Generic.List<TJson>();
    foreach(object? Source in Sources) {
      // A filled nullable array boxes as ImmutableArray<T>, and a null one boxes as null. For
      // example, ToImmutableArray<ContactJson> returns Contact followed by all of Contacts.
      if(Source is TJson Value) {
        Results.Add(Value);
      }
      else if(Source is ImmutableArray<TJson> Array) {
        Results.AddRange(Array);
      }
    }
    return ImmutableArray.ToImmutableArray(Results);
  }
}
