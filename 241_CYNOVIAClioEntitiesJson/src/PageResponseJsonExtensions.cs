/*
 * Turns responses into sequences: an item response yields Data only when both response and Data
 * are non-null; list responses pass their Data to EmptyIfNull.
 */
using Version = System.Version;
namespace CYNOVIA.Clio.Entities.Json;

public static class PageResponseJsonExtensions
{
  public static IEnumerable<TJson> Values<TJson>(this PageItemResponseJson<TJson>? This)
  {
    if (This is { Data: { } Data })
      yield return Data;
  }

  public static IEnumerable<TJson> Values<TJson>(this PageListResponseJson<TJson>? This) =>
    (This?.Data).EmptyIfNull<TJson>();
}
