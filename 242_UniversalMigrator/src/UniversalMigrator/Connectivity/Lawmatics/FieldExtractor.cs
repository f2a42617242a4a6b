/*
 * Builds the "fields" query value. CustomContactTypeJson gets a list computed once per closed
 * generic type, by reflection over its properties and over the types behind any Data or Included
 * property; all other types get AllFields.
 */
using System.Collections.Immutable;
using System.Reflection;

namespace UniversalMigrator.Connectivity.Lawmatics;

internal static class FieldExtractor
{
  public static string AllFields { get; } = "";

  public static string? Fields<TJson>() =>
    typeof(TJson) == typeof(CustomContactTypeJson) ? FieldExtractor<TJson>.Fields
    : AllFields;
}

// ReSharper disable once InconsistentNaming
internal static class FieldExtractor<TJson>
{
  public static string Fields { get; }

  // ReSharper disable once StaticMemberInGenericType
  public static ImmutableHashSet<string> FieldNames { get; }

  static FieldExtractor()
  {
    HashSet<string> ret = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);

    HashSet<Type> Types = [];
    LinkedList<Type> Queue = [];
    Queue.Add(typeof(TJson));

    HashSet<string> SkippedFields = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase)
    {
      "Data",
      "Included"
    };

    // Breadth-first walk: each Data or Included property type is queued at most once, tracked in
    // Types, and the loop ends when no type is left.
    while (Queue.GetConsumingEnumerableFirst().FirstOrDefault() is { } Type)
    {
      foreach (PropertyInfo Property in Type.GetProperties())
      {
        // Data and Included are wrappers, not fields, so their types are searched instead of their
        // names being added.
        if (SkippedFields.Contains(Property.Name)) { if (Types.Add(Property.PropertyType)) { Queue.Add(Property.PropertyType); } }
        else
        {
          ret.Add(Property.Name.ToLowerInvariant());
        }
      }
    }

    FieldNames = ret.ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);
    Fields = FieldExtractor.AllFields;
    // For example, properties Name and Id become "id" and "name", ordered and joined by JoinComma;
    // with no names, Fields stays AllFields.
    if (FieldNames.Any()) { Fields = FieldNames.Order().JoinComma(); }
  }
}
