/*
 * Converts one legacy calendar entry row into a stream of migration packets: the entry itself, its
 * matter link, one link per participating user, values for four memo custom fields, and a time
 * activity. Each group is produced only when its include switch allows it, and the groups are
 * yielded in that fixed order. Every packet is keyed off the row's Id, alone or combined into a
 * composite aggregate id. User names are turned into user ids through the by-user-name cache.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProTempus.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProTempus.Agents;

/// <summary>
/// The required init-only properties are supplied when the agent is built; their protected getters
/// keep them readable only inside this class hierarchy.
/// </summary>
internal class CalendarEntryAgent : Agent<CalendarEntry, Include_Any>
{
    public required Include_CalendarEntry      Include_CalendarEntry              { protected get; init; }
    public required Include_CalendarEntryRelatedMatter     Include_CalendarEntryRelatedMatter     { protected get; init; }
    public required Include_CalendarEntryCustomFieldValue  Include_CalendarEntryCustomFieldValue  { protected get; init; }
    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
    public required Include_TimeActivity                   Include_TimeActivity               { protected get; init; }

    public required UserCache            Cache                { protected get; init; }
    /// <summary>
    /// Every user name lookup in ConvertItemAsync goes through this cache.
    /// </summary>
    public required UserCache_ByUserName UserCache_ByUserName { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntry Input, QueryExtractorInputContext InputContext)
    {
        // The row Id rendered as text, e.g. 42 becomes "42". It is the Id of both the entry packet
        // and the time activity packet, and the first part of every composite id below.
        var aggregateId = $"{Input.Id}";
        var parentTable = MigrationDbContextTables.CalendarEntryPacket;
        // Resolved once so that the matter relation and the time activity's parent point at the
        // same matter.
        var matterId    = MatterId(Input.ContactId, Input.MatterId);

        // Unlike the participant list, the creator is looked up by user name before use.
        var createdById = GetUserIdByUserName(Input.Created_By, this.UserCache_ByUserName);

        if (this.Include_CalendarEntry.IsEnabled())
        {
            // An entry whose start and end are equal is marked all-day. For example, From and Till
            // both at the same midnight give AllDay, while any gap between them gives Normal.
            var kind = Input.Date_From == Input.Date_Till ? CalendarEntryPacketKind.AllDay : CalendarEntryPacketKind.Normal;
            // The raw input row is serialized into Source so the packet carries its original
            // content.
            var frame = new Frame<CalendarEntryPacket>()
            {
                Original =
                {
                    Id                               = aggregateId,
                    Kind                             = kind,
                    Subject                          = Input.EventName,
                    Description                      = TextMember.FromText(Input.Subject),
                    Date                             = { From = Input.Date_From.WithTimeZone(null), Till = Input.Date_Till.WithTimeZone(null) },
                    Created                          = { At = Input.Created_At, By = PolymorphicIds.FromUser(createdById) },
                    Updated                          = { At = Input.Updated_At },
                },
                Source = { Content = this.SerializeToString(Input) },
            }.Create();
            yield return frame;
        }
        if (this.Include_CalendarEntryRelatedMatter.IsEnabled())
        {
            // The relation id joins the entry id and the matter id, so one entry linked to one
            // matter always yields the same relation id.
            var relationFrame = new Frame<CalendarEntryRelatedEntityPacket>()
            {
                Original =
                {
                    Id          = Frame.AggregateId(aggregateId, matterId),
                    CalendarEntry = {Id = aggregateId},
                    RelatedTo = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket)
                }
            }.CreateIfValid();

            yield return relationFrame;
        }
        if (this.Include_CalendarEntryParticipatingUser.IsEnabled())
        {
            // union of three user names

            string[] ids =
            [
                Input.UserName,
                GetUserIdByUserName(Input.Originator_UserName, this.UserCache_ByUserName),
                GetUserIdByUserName(Input.AssignedTo_UserName, this.UserCache_ByUserName),
            ];

            // UserName is taken as it is, while the originator and the assignee are resolved
            // through the cache. Null or empty results are dropped and duplicates collapse. For
            // example, if the originator and the assignee resolve to the same id, only one
            // participant packet is emitted for them.
            var participantUserIds = ids.WhereIsNotNullOrEmpty()
                                        .Distinct();

            foreach (var participantUserId in participantUserIds)
            {
                // Keying on the entry id plus the participant id makes each entry–user pair
                // unique.
                var participantUserFrame = new Frame<CalendarEntryParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id               = Frame.AggregateId(aggregateId, participantUserId),
                        CalendarEntry      = {Id = aggregateId},
                        Participant      =
                        {
                            Type = MigrationDbContextTables.UserPacket,

                            Id = participantUserId,
                        }
                    }
                }.CreateIfValid();
    
                yield return participantUserFrame;
            }
        }
        if (this.Include_CalendarEntryCustomFieldValue.IsEnabled())
        {
            // The variable is only used inside nameof, which is evaluated at compile time, so the
            // null value is never dereferenced.
            ValueMember kind = null!;

            // Each tuple pairs a memo column with its custom field definition. The definition ids
            // are scoped by the calendar entry table, both in the value id and in the definition
            // reference.
            var memos = new[]
            {
                (nameof(kind.ValueKindId),
                 CalendarMemo_1,
                 Input.CustomField_Memo_1),
                (nameof(kind.ValueKindId),
                 CalendarMemo_2,
                 Input.CustomField_Memo_2),
                (nameof(kind.ValueKindId),
                 CalendarMemo_3,
                 Input.CustomField_Memo_3),
                (nameof(kind.ValueKindId),
                 CalendarMemo_4,
                 Input.CustomField_Memo_4),
            };

            foreach (var (kindId, customFieldDefinitionId, value) in memos)
            {
                // The value id combines the entry id, the definition id and the table name, so the
                // four memos of one entry get distinct ids.
                var customFieldValueFrame = new Frame<CustomFieldValuePacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(aggregateId,customFieldDefinitionId, MigrationDbContextTables.CalendarEntryPacket),
                        Value                 = value,
                        Parent                = PolymorphicIds.From(aggregateId, parentTable),
                        CustomFieldDefinition = { Id = Frame.AggregateId(parentTable, customFieldDefinitionId) },
                    }
                }.CreateIfValid();

                yield return customFieldValueFrame;
            }
        }

        // -----------------------------------------------------------------------------
        // TimeActivity
        // -----------------------------------------------------------------------------

        if (this.Include_TimeActivity.Includes_Invoice(Input.TimeEntry_InvoiceNumber.HasValue))
        {
            var invoiceUserId    = GetUserIdByUserName($"{Input.TimeEntry_InvoiceNumber}", this.UserCache_ByUserName);
            // Here the creator comes from UserId rendered as text, not from Created_By as in the
            // entry packet.
            var createdByUserId  = GetUserIdByUserName($"{Input.UserId}",                  this.UserCache_ByUserName);
        
            // IsBillable is the inverse of the NonBillable flag. The billable amount is stored as
            // a total override rather than derived from duration and rate. The worker is the
            // resolved assignee, and the invoice reference is the invoice number as text.
            var timeActivityFrame = new Frame<TimeActivityPacket>()
            {
                Original =
                {
                    Id                = aggregateId,
                    Description       = Input.EventName,
                    Duration          = Input.TimeEntry_Duration,
                    HourlyRate        = Input.TimeEntry_HourlyRate,
                    IsBillable        = !Input.TimeEntry_NonBillable,
                    Total             = { Override = Input.TimeEntry_BillableAmount },
                    Parent            = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket),
                    ArInvoice         = { Id = $"{Input.TimeEntry_InvoiceNumber}" },

                    User              = { Id = GetUserIdByUserName(Input.AssignedTo_UserName, this.UserCache_ByUserName) },

                    Created           = { At = Input.Created_At, By = PolymorphicIds.FromUser(createdByUserId) },

                    Updated           = { At = Input.Updated_At },
                }
            }.Create();

            yield return timeActivityFrame;
        }
    }
}
