/*
 * Turns each calendar record from the cached calendar query into up to three packets: the calendar
 * entry, its link to a matter taken from the record's workspace, and its link to the owning user.
 * Each packet is produced only when its include switch is enabled. All three carry the record's
 * Id, so the link packets point back to the entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Honeybook.Caching;
using UniversalMigrator.Connectivity.Honeybook;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Honeybook.Agents
{
    internal class CalendarAgent : Agent<
        CalendarJson,
        Include_Any>
    {
        /// <summary>
        /// The three include switches are set when the agent is built and gate, in order, the entry
        /// packet, the matter link and the user link.
        /// </summary>
        public required Include_CalendarEntry Include_CalendarEntry
        {
            protected get;
            init;
        }

        public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter
        {
            protected get;
            init;
        }

        public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser
        {
            protected get;
            init;
        }

        /// <summary>
        /// GetItemsAsync returns this object directly, so it is the agent's whole source of
        /// records.
        /// </summary>
        public required CalendarApiQuery Cache
        {
            protected get;
            init;
        }

        protected override async IAsyncEnumerable<object?> ConvertItemAsync(
            CalendarJson Input,
            QueryExtractorInputContext InputContext)
        {
            // A missing Id becomes an empty string, and all three packets use it.
            string Id = Input.Id ?? string.Empty;

            // Only an explicit true gives AllDay. Null and false both leave Normal; for example,
            // All_Day = false yields Normal.
            string Kind = CalendarEntryPacketKind.Normal;
            if (Input.All_Day.HasValue)
            {
                Kind = Input.All_Day.GetValueOrDefault() == true
                    ? CalendarEntryPacketKind.AllDay : CalendarEntryPacketKind.Normal;
            }

            if (Include_CalendarEntry.IsEnabled(false) == true)
            {
                // Description, comments and company note titles are combined. Note titles are
                // joined with a comma and a space, and a null note adds an empty title, so notes
                // "A", null, "B" give "A, , B".
                string Description = new string[] {
                    Input.Description ?? string.Empty,
                    Input.Comments ?? string.Empty,
                    string.Join(", ", Input.Company_Notes?.Select(note => note?.Title ?? string.Empty) ?? Enumerable.Empty<string>())
                    }
                    .WhereIsNotBlank()
                    .JoinLine(1);

                Frame<CalendarEntryPacket>? Entity = new Frame<CalendarEntryPacket>
                {
                    Original =
                    {
                        Id = Id,
                        Kind = Kind,
                        Subject = Input.Title ?? string.Empty,
                        Description =
                        {
                            Text = Description,
                        },
                        Location = Input.Location ?? string.Empty,
                        Date =
                        {
                            From = Input.Date_Time_Start,
                            Till = Input.Date_Time_End,
                        },
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                        View_Url = GetViewUrl(Input),
                    }
                }.CreateIfValid();

                // CreateIfValid returns a nullable frame that is yielded as it is, so the stream's
                // items are typed object?.
                yield return Entity;
            }

            if (Include_CalendarEntryRelatedMatter.IsEnabled(false) == true)
            {
                // The link Id prefixes the entry Id with the workspace Id, and RelatedTo names
                // that workspace Id as a matter packet. A missing workspace Id still yields a
                // link, with an empty target.
                Frame<CalendarEntryRelatedEntityPacket>? Entity = new Frame<CalendarEntryRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.PrefixId(Id, Input.Workspace_Id ?? string.Empty),
                        CalendarEntry =
                        {
                            Id = Id,
                        },
                        RelatedTo = PolymorphicIds.From(
                            Input.Workspace_Id ?? string.Empty, MigrationDbContextTables.MatterPacket)
                    },
                }.CreateIfValid();

                yield return Entity;
            }

            if (Include_CalendarEntryParticipatingUser.IsEnabled(false) == true)
            {
                // The owner follows the same pattern: Owner_Id becomes a user participant and also
                // goes into the link Id.
                Frame<CalendarEntryParticipatingEntityPacket>? Entity = new Frame<CalendarEntryParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.PrefixId(Id, Input.Owner_Id ?? string.Empty),
                        CalendarEntry =
                        {
                            Id = Id,
                        },
                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = Input.Owner_Id ?? string.Empty,
                        },
                    },
                }.CreateIfValid();

                yield return Entity;
            }
        }

        protected override IAsyncEnumerable<CalendarJson> GetItemsAsync(
            System.Threading.CancellationToken Token)
        {
            return Cache;
        }
    }
}
