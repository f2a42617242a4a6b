/*
 * Converts each legacy calendar entry into up to four packets, each gated by its own flag option:
 * the entry itself, a participating-contact link, a participating-user link and a related-contact
 * link. The contact and user ids are settled first, and every later packet reads those settled
 * values. All stored times are shifted into the target time zone before they are written.
 */
namespace UniversalMigrator.Extract.GoldMine.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

internal class CalendarEntryAgent : Agent<Legacy.CalendarEntry, Include_Any> {
	public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
	public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }
	public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
	public required Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.CalendarEntry Input, QueryExtractorInputContext InputContext) {
		String CalendarEntryId = Input.Id;
		String UserId = Input.UserId;
		String? ContactId = Input.ContactId;

		String UserIdPrefix = Legacy.UserPrefix.@default;
		// A contact id that starts with the user prefix names a user, so the text after the prefix
		// replaces Input.UserId and the contact id becomes the default id prefix. For example,
		// with a three-character prefix, the first three characters are dropped.
		if (ContactId.AsText().StartsWith(UserIdPrefix)) {
			UserId = ContactId!.Substring(UserIdPrefix.Length);
			ContactId = Legacy.IdPrefix.@default;
		}

		DateTime Start = Input.Start_At;
		// The end time is the start plus the duration, so a 09:00 start with a 90-minute duration
		// ends at 10:30.
		DateTime Stop = Start + Input.Duration;
		TextMember Description = AgentHelpers.ContentText(Input.Content, Input.ContentType);

		if (FlagOptions.IsEnabled(this.Include_CalendarEntry)) {
			yield return new Frame<CalendarEntryPacket> {
				Original = {
					Id = CalendarEntryId,
					Subject = Input.Ref,
					Description = Description,
					Location = Input.Location,
					Date = {
						From = Start.WithTimeZone(this.TargetTimeZone.Value),
						Till = Stop.WithTimeZone(this.TargetTimeZone.Value),
					},
					Created = {
						At = Input.Created_At.WithTimeZone(this.TargetTimeZone.Value),
						By = PolymorphicIds.FromUser(Input.Created_By),
					},
					Updated = {
						At = Input.Updated_At.WithTimeZone(this.TargetTimeZone.Value),
						By = PolymorphicIds.FromUser(Input.Updated_By),
					},
				},
			}.Create();
		}

		// Each tuple pairs one flag with the id and packet type of one kind of participant. The
		// aggregate id joins the entry id with that type, so the contact row and user row of one
		// entry get different ids.
		foreach ((Boolean IncludeParticipatingEntity, String? ParticipatingEntityId, String ParticipatingEntityType) in ((Boolean IncludeParticipatingEntity, String? ParticipatingEntityId, String ParticipatingEntityType)[])[
			(IncludeParticipatingEntity: FlagOptions.IsEnabled(this.Include_CalendarEntryParticipatingContact), ParticipatingEntityId: ContactId, ParticipatingEntityType: MigrationDbContextTables.ContactPacket),
			(IncludeParticipatingEntity: FlagOptions.IsEnabled(this.Include_CalendarEntryParticipatingUser), ParticipatingEntityId: UserId, ParticipatingEntityType: MigrationDbContextTables.UserPacket),
		]) {
			if (!IncludeParticipatingEntity) continue;
			yield return new Frame<CalendarEntryParticipatingEntityPacket> {
				Original = {
					Id = Frame.AggregateId(Input.Id ?? Legacy.IdPrefix.@default, ParticipatingEntityType),
					CalendarEntry = { Id = CalendarEntryId },
					Participant = { Type = ParticipatingEntityType, Id = ParticipatingEntityId },
				},
			}.CreateIfValid();
		}

		// This packet reads ContactId after the prefix check, so a user-prefixed contact yields
		// the default id prefix here.
		if (FlagOptions.IsEnabled(this.Include_CalendarEntryRelatedContact)) {
			yield return new Frame<CalendarEntryRelatedEntityPacket> {
				Original = {
					Id = Input.Id ?? Legacy.IdPrefix.@default,
					CalendarEntry = { Id = CalendarEntryId },
					RelatedTo = PolymorphicIds.FromContact(ContactId),
				},
			}.CreateIfValid();
		}
	}
}
