/*
 * Converts each calendar entry into up to three packets, each gated by its own include switch and
 * all carrying the same mapped entry id: the entry itself, a link to its matter, and its
 * membership in a category. The switches are checked independently, so any combination of the
 * three can be yielded for one entry, or none. The entry's description text is read from the note
 * cache.
 */
namespace UniversalMigrator.Extract.TeamConnect.Agents;

using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TeamConnect.Legacy;
using UniversalMigrator.Storage;

internal class CalendarEntryAgent : Agent<CalendarEntry, Include_Any>
{
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
    public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }
    public required NoteCache Notes { protected get; init; }

    
    protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntry Input, QueryExtractorInputContext InputContext)
    {
        string id = GetCalendarEntryId(Input.Id);

        if (Include_CalendarEntry.IsEnabled())
        {
            // If the cache has no lookup or holds no note for this note id, the null-conditional
            // chain ends in null and the description falls back to an empty string.
            string Description = Notes.ById?.TryGetValue(Input.Note_Id, null)?.Description ?? String.Empty;

            Frame<CalendarEntryPacket> frame = new()
            {
                Original =
                {
                    Id = id,
                    Kind = Input.IsAllDay ? CalendarEntryPacketKind.AllDay : CalendarEntryPacketKind.Normal,
                    Subject = Input.Subject,
                    Description =
                    {
                        Text = Description
                    },
                    Location = Input.Location,
                    Date =
                    {
                        From = Input.Date_From.WithTimeZone(TargetTimeZone.Value),
                        Till = Input.Date_Till.WithTimeZone(TargetTimeZone.Value)
                    }
                },
                Source = { Content = SerializeToString(Input) }
            };

            yield return frame.WithMeta(Input, TargetTimeZone).Create();
        }

        if (Include_CalendarEntryRelatedMatter.IsEnabled())
        {
            // The matter link is polymorphic: the matter id is paired with the matter packet table
            // name, so the reference records which table the id belongs to.
            string MatterId = GetProjectId(Input.Project_Id);
            string MatterTableName = MigrationDbContextTables.MatterPacket;

            // The packet id equals the entry id, and unlike the entry packet this frame sets no
            // Source content.
            Frame<CalendarEntryRelatedEntityPacket> frame = new()
            {
                Original =
                {
                    Id                         = id,
                    CalendarEntry              = { Id = id },
                    RelatedTo                  = PolymorphicIds.From(MatterId, MatterTableName)
                },
            };

            yield return frame.WithMeta(Input, TargetTimeZone).Create();
        }

        if (Include_CalendarEntryCategoryParticipatingCalendarEntry.IsEnabled())
        {
            Frame<CalendarEntryCategoryParticipatingEntityPacket> frame = new()
            {
                Original =
                {
                    Id                          = id,
                    CalendarEntryCategory =
                    {
                        Id = GetCategoryPresetId(Input.Category_Id)
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.CalendarEntryPacket,
                        Id = id
                    }
                }
            };

            // This packet gets no metadata and is created through CreateIfValid rather than
            // WithMeta and Create.
            yield return frame.CreateIfValid();
        }
    }
}
