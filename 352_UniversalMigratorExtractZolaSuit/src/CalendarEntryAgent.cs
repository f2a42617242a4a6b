/*
 * Turns calendar entry summaries into storage frames. Each summary from Cache is expanded by
 * fetching its full detail through the API client. The detail is then split into up to five kinds
 * of packets: the entry itself, its related matter, its category link, participating users and
 * participating email addresses. Each kind is switched on or off by its own Include flag. All
 * packets share one aggregate Id built from the appointment id.
 */
using StorageFrame = UniversalMigrator.Storage.Frame;

namespace UniversalMigrator.Extract.ZolaSuite.Agents;

internal class CalendarEntryAgent : Agent<CalendarEntrySummaryJson, Include_Any>
{
    public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
    public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }
    public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
    public required Include_CalendarEntryParticipatingEmailAddress Include_CalendarEntryParticipatingEmailAddress { protected get; init; }
    public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }

    /// <summary>
    /// Returned as-is as the item stream, so every summary it yields gets one detail lookup.
    /// </summary>
    public required CalendarEntrySummaryApiQuery Cache { protected get; init; }
    public required UserDetailApiCache_ByEmail Users { protected get; init; }

    protected override IAsyncEnumerable<CalendarEntrySummaryJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }

    /// <summary>
    /// A summary whose detail lookup yields null produces no frames at all; otherwise every frame
    /// from ConvertItemsAsync is passed through in order.
    /// </summary>
    protected async override IAsyncEnumerable<object> ConvertItemAsync(CalendarEntrySummaryJson Input, AgentContext InputContext)
    {
        if (await InputContext.ApiClient.CalendarEntry.GetAsync(Input.AppointmentId).DefaultAwait() is { } Detail)
            await foreach (var Item in ConvertItemsAsync(Detail).DefaultAwait())
                yield return Item;
    }

    protected async IAsyncEnumerable<object> ConvertItemsAsync(CalendarEntryJson Input)
    {
        // This Id is the entry packet's own Id, the CalendarEntry reference in the link packets
        // and the first part of each participant packet's Id.
        var Id = StorageFrame.AggregateId($"{Input.AppointmentId}");
        if (Include_CalendarEntry.IsEnabled(false))
        {
            yield return new Frame<CalendarEntryPacket>() { Original = new()
            {
                Id = Id,
                Kind = CalendarEntryPacketKind.IsAllDay(Input.IsAllDay),
                Subject = Input.Subject ?? "",
                Description = TextMember.FromHtml(Input.Description),
                Location = Input.Location ?? "",
                Date =
                {
                    From = Input.FromDate,
                    Till = Input.ToDate
                },
                IsPrivate = Input.IsPrivate,
                Created =
                {
                    By = PolymorphicIds.FromUser($"{Input.OwnerId}")
                }
            }, Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input) } }.CreateIfValid();
        }

        if (Include_CalendarEntryRelatedMatter.IsEnabled(false))
        {
            // MatterId is typed as a matter reference, and the link reuses the entry's Id, so
            // there is at most one related matter per entry.
            var Type = MigrationDbContextTables.MatterPacket;
            yield return new Frame<CalendarEntryRelatedEntityPacket>() { Original = new()
            {
                Id = Id,
                CalendarEntry = { Id = Id },
                RelatedTo = PolymorphicIds.From($"{Input.MatterId}", Type)
            } }.CreateIfValid();
        }

        // Links the category to the entry itself, which is why the participant type is the
        // calendar entry table.
        if (Include_CalendarEntryCategoryParticipatingCalendarEntry.IsEnabled(false))
        {
            yield return new Frame<CalendarEntryCategoryParticipatingEntityPacket>() { Original = new()
            {
                Id = Id,
                CalendarEntryCategory = { Id = $"{Input.CategoryId}" },
                Participant =
                {
                    Type = MigrationDbContextTables.CalendarEntryPacket,
                    Id = Id
                }
            } }.CreateIfValid();
        }

        // Starts from internal attendees; the set removes duplicates, so an attendee who also
        // resolves from a participant email yields one frame, e.g. attendees [5] plus an email
        // resolving to 5 gives just user 5.
        HashSet<long> UserIds = [.. Input.InternalAttendees];
        HashSet<string> UserEmails = new(StringComparer.InvariantCultureIgnoreCase);
        foreach (var Participant in Input.Participants.EmptyIfNull())
            if (Participant.Email is { } Email && Email.IsNotBlank())
                if (Users.ByIds[Email].FirstOrDefault()?.UserId is long UserId)
                    UserIds.Add(UserId);
                else
                    _ = UserEmails.Add(Email);

        // The sets above are built even when this flag is off, because the email branch depends on
        // which emails resolved to users.
        if (Include_CalendarEntryParticipatingUser.IsEnabled(false))
        {
            foreach (var UserId in UserIds)
            {
                var Key = $"{UserId}";
                yield return new Frame<CalendarEntryParticipatingEntityPacket>() { Original = new()
                {
                    Id = StorageFrame.AggregateId(Id, Key),
                    CalendarEntry = { Id = Id },
                    Participant =
                    {
                        Type = MigrationDbContextTables.UserPacket,
                        Id = Key
                    }
                } }.CreateIfValid();
            }
        }

        if (Include_CalendarEntryParticipatingEmailAddress.IsEnabled(false))
        {
            // Holds only emails that did not resolve to a user, so a resolved email appears only
            // as a user participant.
            foreach (var Email in UserEmails)
                yield return new Frame<CalendarEntryParticipatingEmailAddressPacket>() { Original = new()
                {
                    Id = StorageFrame.AggregateId(Id, Email),
                    CalendarEntry = { Id = Id },
                    Participant = { Email = Email }
                } }.CreateIfValid();
        }
    }
}
