/*
 * Turns each cached matter into a matter frame and up to three note frames, each kind gated by its
 * own include flag. GetItemsAsync supplies the matters straight from the injected cache, and
 * ConvertItemAsync yields the matter frame before its notes. The client is resolved through the
 * contact cache. The matter's Id string is shared by both kinds of frame.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Tabs3TrustAccounting.Caching;
using UniversalMigrator.Extract.Tabs3TrustAccounting.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tabs3TrustAccounting.Agents;

internal class MatterAgent : Agent<Matter, Include_Any>
{
  #region Required Fields

  public required Include_Matter Include_Matter { protected get; init; }
  public required Include_MatterNote Include_MatterNote { protected get; init; }
  public required MatterCache Cache { protected get; init; }
  public required ContactCache_ByRpKey Contacts { protected get; init; }
  public required UserCache_ByRpKey Users { protected get; init; }

  #endregion
  protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
  {
    // Stringified once so the matter frame id, each note id prefix and each note's parent
    // reference all use the same key, e.g. Id 42 gives "42" in all three.
    var id = $"{Input.Id}";

    if (FlagOptions.IsEnabled(Include_Matter))
    {
      // If no contact matches Client_RpKey, FirstOrDefault gives null and the interpolation leaves
      // an empty client contact id.
      yield return new Frame<MatterPacket>
      {
        Original =
        {
          Id = id,
          ReferenceCode = Input.ReferenceCode,
          Description = Input.Description,
          Date_Closed = Input.Date_Close.WithTimeZone(TargetTimeZone.Value),
          Date_Opened = Input.Date_Open.WithTimeZone(TargetTimeZone.Value),
          ClientContact =
          {
            Id = $"{Contacts.ByIds[Input.Client_RpKey].FirstOrDefault()?.Id}"
          }
        }
      }.Create();
    }

    if (FlagOptions.IsEnabled(Include_MatterNote))
    {
      (string, string)[] n =
      [
        (Matter.Properties.NoteId_1, Input.Note_1),
        (Matter.Properties.NoteId_2, Input.Note_2),
        (Matter.Properties.NoteId_3, Input.Note_3)
      ];

      // All three fixed note slots are walked; each note id aggregates the matter id with that
      // slot's own property id, so the three notes of one matter get distinct ids.
      foreach (var (noteId, content) in n)
      {
        yield return new Frame<NotePacket>
        {
          Original =
          {
            Id = Frame.AggregateId(id, noteId),
            Description = TextMember.FromText(content),
            Parent = PolymorphicIds.From(id, MigrationDbContextTables.MatterPacket)
          }
        }.CreateIfValid();
      }
    }
  }
  /// <summary>
  /// The cache itself is enumerated as the item source.
  /// </summary>
  protected override IAsyncEnumerable<Matter> GetItemsAsync(CancellationToken Token) => Cache;
}
