/*
 * Reads events from the EventApiQuery cache and turns each one into up to two frames: a calendar
 * entry frame, and a related-entity frame that links the entry to the record named by the event's
 * WhatId. Both frames get the same Id and status. The status comes from the base agent's
 * GetPacketStatus, except that child events are forced to Deleted. Each frame is gated by its own
 * Include settings, so one event can yield both frames, either one, or nothing.
 */
namespace UniversalMigrator.Extract.Advologix.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Storage;

/// <summary>
/// The migration agent responsible for migrating all calendar
/// entries.
/// </summary>
internal class CalendarEntryAgent : Agent<EventJson, Include_Any>
{
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact { protected get; init; }
    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
    public required TableNameResolver TableNames { protected get; init; }
    public required EventApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(EventJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // A null event Id becomes an empty string, and both frames take this value as their own
        // Id.
        string Id = Input.Id ?? string.Empty;
        PacketStatus Status = Agent<EventJson, Include_Any>.GetPacketStatus(Input);

        // Child events are not skipped; both frames are still produced, but their status is
        // Deleted.
        if (Input.IsChild)
        {
            Status = PacketStatus.Deleted;
        }

        // The entry frame keeps the serialized event and its view URL as source data, alongside
        // the mapped fields.
        if (this.Include_CalendarEntry.IsEnabled())
        {
            Frame<CalendarEntryPacket> Frame = new Frame<CalendarEntryPacket>()
            {
                Original =
                {
                    Status = Status,
                    Id = Id,
                    Kind = CalendarEntryPacketKind.IsAllDay(Input.IsAllDayEvent),
                    Subject = Input.Subject ?? string.Empty,
                    Description = TextMember.FromText(Input.Description),
                    Location = Input.Location ?? string.Empty,
                    Date =
                    {
                        From = Input.StartDateTime,
                        Till = Input.EndDateTime,
                    },
                    IsPrivate = Input.IsPrivate,
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = this.GetViewUrl(Input),
                },
            }.WithMeta(Input).Create();

            yield return Frame;
        }

        (string Guid, string Table) Parent = this.TableNames.GetParent([Input.WhatId]);

        // WhatId is resolved to a parent Guid and table name. The link frame is built when either
        // the contact include or the matter include accepts that table as a child.
        if (this.Include_CalendarEntryRelatedContact.Includes_Child(Parent.Table) || this.Include_CalendarEntryRelatedMatter.Includes_Child(Parent.Table))
        {
            // This frame uses CreateIfValid, whereas the entry frame uses Create.
            Frame<CalendarEntryRelatedEntityPacket> Frame = new Frame<CalendarEntryRelatedEntityPacket>()
            {
                Original =
                {
                    Status = Status,
                    Id = Id,
                    CalendarEntry =
                    {
                        Id = Id,
                    },
                    RelatedTo = PolymorphicIds.From(Parent.Guid, Parent.Table),
                },
            }.CreateIfValid();

            yield return Frame;
        }
    }

    /// <summary>
    /// Events come from the injected Cache query, and the cancellation token is not passed to it.
    /// </summary>
    protected override IAsyncEnumerable<EventJson> GetItemsAsync(CancellationToken Token) => this.Cache;
}
