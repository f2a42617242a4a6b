/*
 * Turns each iCalendar file found under a configured root folder into migration frames.
 * GetItemsAsync lists the file paths, and ConvertItemAsync handles one path at a time. For each
 * file it first emits any load-error frames, then a user that stands for the file. After that, for
 * each distinct event it can emit a calendar entry and a participation link back to that user,
 * with each kind controlled by its Include setting. All ids are derived from the file path and the
 * event Uid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Ical.Net;
using Ical.Net.Serialization;
using Text;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ICal.Agents;

internal class DocumentFileAgent
    : Agent<string, Include_Any>
{
    /// <summary>
    /// These are required init-only settings. Their getters are protected, so only this agent and
    /// its subclasses read them.
    /// </summary>
    public required Include_DocumentContent_RootPath Include_DocumentContent_RootPath { protected get; init; }
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_User Include_User { protected get; init; }
    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input,
        QueryExtractorInputContext InputContext)
    {
        // This stays null when loading throws. The later loop then sees an empty sequence, so a
        // broken file still yields its error and user frames.
        CalendarCollection? calendars = null;

        {
            Exception? ex = null;
            // C# forbids yield return inside a try block that has a catch, or inside the catch
            // itself. So the exception is captured here and its frames are yielded after the block
            // ends.
            try
            {
                using FileStream stream = File.OpenRead(Input);
                calendars = CalendarCollection.Load(stream);
            }
            catch (Exception e)
            {
                e.Ignore();
                ex = e;
            }

            // Error frames come out before any data frames for the same file.
            foreach (Frame<ErrorPacket> x in Frame.FromExceptions(ex))
            {
                yield return x;
            }
        }

        // Hashing the full path gives each file a stable id. That id doubles as the user id, so
        // the file itself acts as author and participant.
        var file_id = Frame.HashId(Input);
        var file_user_id = file_id;

        if (Include_User.IsEnabled())
        {
            yield return new Frame<UserPacket>()
            {
                    Original =
                    {
                            Id = file_user_id,
                            FullName = Input,
                    }
            }.Create();
        }

        foreach (Calendar calendar in calendars.EmptyIfNull())
        {
            // DistinctBy keeps only the first event for each Uid. A null Uid also counts as one
            // key, so only one Uid-less event survives. ToList fixes the set before any frames are
            // yielded.
            foreach (var x in calendar.Events
                                      .AsEnumerable()
                                      .DistinctBy(x => x.Uid)
                                      .ToList())
            {
                // The fallback keeps the aggregate input non-null when the event has no Uid.
                var event_uid = x.Uid ?? StringTable.GetText11();
                // Combining the file id with the Uid keeps ids apart when two files hold the same
                // Uid.
                var event_id = Frame.AggregateId(file_id, event_uid);

                if (Include_CalendarEntry.IsEnabled())
                {
                    // The event is serialized back to iCalendar text and kept as the entry's
                    // source content.
                    var sb = StringExtensions
                             .Coalesce(new EventSerializer().SerializeToString(x));

                    yield return new Frame<CalendarEntryPacket>()
                    {
                            Original =
                            {
                                    Id = event_id,
                                    Subject = StringExtensions.Coalesce(x.Summary),
                                    Description = TextMember.FromHtmlOrText(x.Description),
                                    Location = StringExtensions.Coalesce(x.Location),
                                    Date =
                                    {
                                            From = x
                                                   .DtStart?.AsUtc
                                                   .FromUtcToTimeZone(TargetTimeZone.Value),

                                            Till = x.DtEnd?.AsUtc
                                                    .FromUtcToTimeZone(TargetTimeZone.Value)
                                    },
                                    Created =
                                    {
                                            At = x.Created?.AsUtc,
                                            By = PolymorphicIds.FromUser(file_user_id),
                                    },
                                    Updated =
                                    {
                                            At = x.LastModified?.AsUtc.FromUtcToTimeZone(TargetTimeZone.Value)
                                    },
                            },
                            Source = { Content = sb },
                    }.CreateIfValid();
                }

                if (Include_CalendarEntryParticipatingUser.IsEnabled())
                {
                    // The link reuses the event id as its own id and points at the file user.
                    yield return new Frame<CalendarEntryParticipatingEntityPacket>()
                    {
                            Original =
                            {
                                    Id = event_id,
                                    CalendarEntry =
                                    {
                                            Id = event_id,
                                    },
                                    Participant =
                                    {
                                            Type = MigrationDbContextTables.UserPacket,
                                            Id = file_user_id,
                                    },
                            },
                    }.Create();
                }
            }
        }
    }

    protected override async IAsyncEnumerable<string>
        GetItemsAsync(CancellationToken Token)
    {
        // When no root path can be formed, this yields no items at all.
        var root = Include_DocumentContent_RootPath.TryJoinPath();

        if (root != null)
        {
            // Directory.GetFiles without a SearchOption looks only at the top folder, filtered by
            // the pattern from GetText12.
            foreach (var x in Directory.GetFiles(root, StringTable.GetText12()))
            {
                yield return x;
            }
        }
    }
}
