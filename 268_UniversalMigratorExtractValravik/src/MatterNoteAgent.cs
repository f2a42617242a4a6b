/*
 * Converts matter notes from an API query into note packets linked to their matter and to the
 * staff who created and last changed them. GetItemsAsync returns the query as the item stream.
 * ConvertItemAsync checks the required fields, builds HTML and plain-text forms of the body, and
 * yields a packet only for general notes when the note include is enabled.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using HtmlAgilityPack;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Valravik.Caching;
using UniversalMigrator.Connectivity.Valravik;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Valravik.Agents
{
  internal class MatterNoteAgent : Agent<MatterNoteJson, Include_Any>
  {
    public required Include_MatterNote Include_MatterNote { protected get; init; }
    public required MatterNoteApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterNoteJson Input, QueryExtractorInputContext InputContext)
    {
      // Id, subject and both staff ids are required before the type and include checks run, so a
      // note missing any of them throws even if it would otherwise be skipped.
      var Id = Input.Id ?? throw new NullReferenceException();
      // GetText is given the IsPlainText flag and returns both an HTML and a plain-text form of
      // the body.
      var (Html, PlainText) = GetText(Input.Text, Input.IsPlainText);
      var Subject = Input.Subject ?? throw new NullReferenceException();
      var DateCreatedUtc = Input.DateCreatedUtc;
      var DateModifiedUtc = Input.DateModifiedUtc;
      var StaffCreated = Input.StaffCreated?.Id ?? throw new NullReferenceException();
      var StaffModified = Input.StaffModified?.Id ?? throw new NullReferenceException();

      // Notes of any other type produce no output.
      if (Include_MatterNote.IsEnabled() && Input.NoteType is MatterNoteJsonType.General)
      {
        // The matter link comes from Case. A missing case throws only here, for notes that pass
        // the filter.
        var Packet = new Frame<NotePacket>
        {
          Original =
          {
            Id = Id,
            Subject = Subject,
            Description = new(){ Html = Html, Text = PlainText },
            Parent = PolymorphicIds.From(Input.Case?.Id ?? throw new NullReferenceException(), MigrationDbContextTables.MatterPacket),
            Created =
            {
              At = DateCreatedUtc,
              By = PolymorphicIds.FromUser(StaffCreated),
            },
            Updated =
            {
              At = DateModifiedUtc,
              By = PolymorphicIds.FromUser(StaffModified),
            },
          },
          Source =
          {
            Content = Serialize(Input),
          },
        }.Create();

        yield return Packet;
      }
    }

    protected override IAsyncEnumerable<MatterNoteJson> GetItemsAsync(CancellationToken Token)
    {
      return Cache;
    }
  }
}
