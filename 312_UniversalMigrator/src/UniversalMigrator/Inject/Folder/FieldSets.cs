/*
 * Picks one string for a field by reading it from each set in order, dropping blank values and
 * coalescing what remains.
 */
using System;
using System.Linq;
using System.Collections.Immutable;
using System.Collections.Generic;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Folder
{
  internal static class FieldSets
  {
    public static string Coalesce<T>(this IEnumerable<T> Values, Func<T, string> Selector) =>
      Values
        .Select(x => (x, Output: Selector(x)))
        .Select(v => v.Output)
        .WhereIsNotBlank()
        .Coalesce();
  }
}
