/*
 * Produces one note per version row that holds only the text that version's comment adds to
 * earlier versions' comments, with a leading version tag such as "v.3:" removed. Rows come from
 * the shared cache in group order. Each note uses the version id both as its own id and as its
 * parent link to the version record. The unedited comment is kept as the note's source content.
 */
using CsvHelper;
using UniversalMigrator.Extract.Csv;
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using System.Text.RegularExpressions;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal partial class DocumentFileVersionNoteAgent
  : Agent<DocumentFileCsvTree, DocumentFileVersionNoteAgentOptions>
{
  public required DocumentFileCsvTreeCache Cache { protected get; init; }
  protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileCsvTree Group, QueryExtractorInputContext InputContext)
  {
    foreach ( ( int Index, DocumentFileCsv Input ) in Group.All.WithIndexes() ) {
      string? s = Input.Version_Comments;
      if ( s.IsNotBlank() ) {
        // Walks back from the nearest earlier version to the first, cutting off any earlier
        // comment the text still starts with and trimming the rest; for comments "Draft" then
        // "Draft reviewed", the second note becomes "reviewed".
        for ( int k = Index - 1; k >= 0; k-- ) {
          DocumentFileCsv Previous = Group.All[ k ];
          if ( Previous.Version_Comments.IsNotBlank() && s.AsText().StartsWith( Previous.Version_Comments ) ) {
            s = s[ Previous.Version_Comments.Length.. ].Trim();
          }
          if ( s.IsBlank() ) {
            break;
          }
        }
      }
      if ( s.IsNotBlank() ) {
        // Order matters: the colon and equals forms come before the bare forms, since "v.2" alone
        // would also match "v.2: fixed" and leave ": fixed".
        Regex[] PatternList = [
          Pattern_Prefix1,
          Pattern_Prefix2,
          Pattern_Prefix3,
          Pattern_Prefix4,
          Pattern_Prefix5,
          Pattern_Prefix6,
        ];
        for ( int p = 0; p < PatternList.Length; p++ ) {
          Regex Pattern = PatternList[ p ];
          // A prefix is cut only when the pattern occurs exactly once in the text and at its
          // start, and only the first such pattern is applied.
          if ( s.Parse().AsRegexMatches( Pattern ).GetValue() is { Count: 1 } match && match.First() is { Index: 0 } m ) {
            s = s[ m.Length.. ];
            break;
          }
        }
      }
      s = s.Trim();
      Frame<NotePacket> Note = new();
      Note.Original.Id = Input.Version_Id;
      Note.Original.Description = TextMember.FromText(s);
      Note.Original.Parent = PolymorphicIds.From( Input.Version_Id, MigrationDbContextTables.DocumentFileVersionPacket );
      // Source keeps the full comment, while Description holds the reduced text.
      Note.Source.Content = Input.Version_Comments;

      Frame<NotePacket>? Result = Note.CreateIfValid();
      yield return Result;
    }
  }

  /// <summary>
  /// Prefixes 1 to 3 match "v." plus digits, prefixes 4 to 6 match "v" plus digits, each followed
  /// by a colon, an equals sign, or nothing, ignoring case.
  /// </summary>
  [GeneratedRegex("""v\.[0-9]+\s*\:\s*""", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace)]
  protected static partial Regex Pattern_Prefix1 { get; }
  [GeneratedRegex("""v\.[0-9]+\s*\=\s*""", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace)]
  protected static partial Regex Pattern_Prefix2 { get; }
  [GeneratedRegex("""v\.[0-9]+\s*""", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace)]
  protected static partial Regex Pattern_Prefix3 { get; }
  [GeneratedRegex("""v[0-9]+\s*\:\s*""", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace)]
  protected static partial Regex Pattern_Prefix4 { get; }
  [GeneratedRegex("""v[0-9]+\s*\=\s*""", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace)]
  protected static partial Regex Pattern_Prefix5 { get; }
  [GeneratedRegex("""v[0-9]+\s*""", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace)]
  protected static partial Regex Pattern_Prefix6 { get; }

  protected override IAsyncEnumerable<DocumentFileCsvTree> GetItemsAsync(CancellationToken Token)
  {
    return Cache.SafeValues.ToAsyncEnumerable();
  }
}
