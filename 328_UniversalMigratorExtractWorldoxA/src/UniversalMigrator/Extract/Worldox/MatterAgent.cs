/*
 * Declares two more Include_FullPath records and static helpers that build identifiers, display
 * values and path components from CSV rows read through DynamicCsv. Each helper reads the columns
 * named by its HeaderReference arguments and combines them with Frame.AggregateId or string
 * operations. LocationWithoutVer is shared by MatterRelativeLocation and Document_Id, so both see
 * the location lowercased and with any trailing version folder removed.
 */
#nullable enable

using System.Text.RegularExpressions;

using CsvHelper;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Worldox;

public record Include_Contact_Source
  : Include_FullPath;

public record Include_Matter_Source
  : Include_FullPath;

internal static partial class AgentHelpers
{
  public static string CustomFieldId(int FieldIndex)
  {
    return Frame.AggregateId("Custom Definition", $"{FieldIndex}");
  }

  /// <summary>
  /// Nesting the custom field id inside the picklist id scopes each code to its field index, so the
  /// same code under fields 2 and 3 gives different ids.
  /// </summary>
  public static string PicklistId(int FieldIndex, string Code)
  {
    return Frame.AggregateId(CustomFieldId(FieldIndex), Code);
  }

  /// <summary>
  /// Matches a trailing "\~VER\" segment with an optional numeric version, so
  /// "x:\acme\a.doc\~ver\12.3" becomes "x:\acme\a.doc".
  /// </summary>
  [GeneratedRegex(@"\\~VER\\[0-9]*(\.[0-9]*)?$", RegexOptions.Compiled | RegexOptions.ExplicitCapture | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace)]
  private static partial Regex GetLocationWithoutVer_Regex { get; }

  public static string LocationWithoutVer(DynamicCsv Input, HeaderReference LocationColumn)
  {
    // The value is lowercased before the regex runs, so any id built from the result ignores the
    // case of the location.
    var x = Input.TryGetValue(LocationColumn).ToLowerInvariant();
    x = GetLocationWithoutVer_Regex.Replace(x, "");
    return x;
  }

  public static System.Collections.Immutable.ImmutableList<string> MatterRelativeLocation(DynamicCsv Input, HeaderReference LocationColumn, HeaderReference ContactIdColumn, HeaderReference MatterIdColumn)
  {
    // Default to no matter-specific components.
    var components = System.Collections.Immutable.ImmutableList<string>.Empty;

    // Calculate values used for algorithm.
    var location = LocationWithoutVer(Input, LocationColumn);
    var documentContactMatterRelativeLocation = new[]
    {
      Input.TryGetValue(ContactIdColumn),
      Input.TryGetValue(MatterIdColumn),
    }.WhereIsNotBlank().JoinPathWindows(1);
    // The ids are wrapped in backslashes so that only whole path segments match, not partial
    // folder names.
    var documentContactMatterRelativePath = @"\" + documentContactMatterRelativeLocation + @"\";
    // Here we try to find the path section relative to Worldox path that would usually not be part of
    // the document's useful path, then remove all leading path components.
    if (documentContactMatterRelativeLocation.IsNotBlank())
    {
      var documentContactMatterRelativeLocationIndex = location.IndexOf(documentContactMatterRelativePath, StringComparison.InvariantCultureIgnoreCase);
      // A match at position 0 and no match (-1) both leave the list empty. For example, if the ids
      // join to "100\200", then "x:\wdox\100\200\letters\a.doc" yields "letters" and "a.doc".
      if (documentContactMatterRelativeLocationIndex > 0)
      {
        var documentMatterRelativeLocationIndex = documentContactMatterRelativeLocationIndex + documentContactMatterRelativePath.Length;
        components = System.Collections.Immutable.ImmutableList.Create([..location[documentMatterRelativeLocationIndex..].SplitPath(StringSplitOptions.RemoveEmptyEntries)]);
      }
    }

    return components;
  }

  public static string CreatedBy(DynamicCsv Input, HeaderReference TypistColumn, HeaderReference AuthorColumn)
  {
    // Blank values are dropped before Coalesce is called, so a blank typist falls through to the
    // author.
    return new[]
    {
      Input.TryGetValue(TypistColumn),
      Input.TryGetValue(AuthorColumn),
    }.WhereIsNotBlank().Coalesce();
  }

  public static string DocumentCategoryId(DynamicCsv Input, HeaderReference Id1Column, HeaderReference Id2Column)
  {
    return Frame.AggregateId(false, Input.TryGetValue(Id1Column), Input.TryGetValue(Id2Column));
  }

  public static string Document_Id(DynamicCsv Input, HeaderReference ContactIdColumn, HeaderReference MatterIdColumn, HeaderReference LocationColumn, HeaderReference DocIdColumn)
  {
    // The document id is uppercased and the location has its version folder stripped, so all
    // versions of one document share this id.
    return Frame.AggregateId(Input.TryGetValue(ContactIdColumn), Input.TryGetValue(MatterIdColumn), Input.TryGetValue(DocIdColumn).ToUpperInvariant(), LocationWithoutVer(Input, LocationColumn));
  }

  public static string Version_Id(DynamicCsv Input, HeaderReference ContactIdColumn, HeaderReference MatterIdColumn, HeaderReference LocationColumn, HeaderReference DocIdColumn, HeaderReference VersionColumn)
  {
    // The raw location keeps its "\~VER\n" segment, which lets each version get an id distinct
    // from its Document_Id.
    return Frame.AggregateId(Input.TryGetValue(ContactIdColumn), Input.TryGetValue(MatterIdColumn), Input.TryGetValue(DocIdColumn).ToUpperInvariant(), Input.TryGetValue(LocationColumn));
  }
}
