/*
 * Turns each routing form submission summary into migration frames. It links the submission's
 * calendar entry packet to its routing form as a category, and adds a prospective calendar entry
 * for unbooked submissions. It also emits one custom field value per answer and one per UTM field.
 * Every frame is keyed by a shared packet id, so the frames refer to one another consistently.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Calendly.Caching;
using UniversalMigrator.Connectivity.Calendly;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Calendly.Agents;

class RoutingFormInstanceAgent : Agent<RoutingFormInstanceSummaryJson, Include_Any>
{
	/// <summary>
	/// Each include switch independently enables one kind of frame in ConvertItemAsync.
	/// </summary>
	public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }
	public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
	public required Include_CalendarEntryCustomFieldValue Include_CalendarEntryCustomFieldValue { protected get; init; }
	public required RoutingFormApiCache RoutingForms { protected get; init; }
	public required RoutingFormInstanceSummaryApiQuery Cache { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(RoutingFormInstanceSummaryJson Group, QueryExtractorInputContext InputContext)
	{
		// A form missing from the cache leaves RoutingForm null, so names below fall back to empty
		// text.
		var RoutingForm = RoutingForms.ById.TryGetValue(Group.RoutingFormId);
		var RoutingFormIdValue = $"{Group.RoutingFormId}";
		RoutingFormInstanceJson? RoutingFormInstance = null;

		// The full instance is fetched only for booked submissions and only when a default client
		// exists; otherwise RoutingFormInstance stays null.
		if (ApiClients.DefaultClient is { } Client && Group.Booked)
			RoutingFormInstance = await Client.RoutingFormInstances(Group.RoutingFormId).GetAsync(Group.Id, default).DefaultAwait();
		// The packet id is the booked event's UUID when it is present and not blank, otherwise the
		// summary Id as text, so unbooked submissions are keyed by their own Id.
		var PacketId = new[] { RoutingFormInstance?.Event?.Uuid, $"{Group.Id}" }.WhereIsNotBlank().Coalesce();

		// This table name serves both as the aggregate id suffix for the participation frame and
		// as the parent table of answer values.
		string CalendarEntryCategoryParticipatingCalendarEntryName = MigrationDbContextTables.CalendarEntryPacket;
		if (Include_CalendarEntryCategoryParticipatingCalendarEntry.IsEnabled())
		{
			yield return new Frame<CalendarEntryCategoryParticipatingEntityPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(PacketId, CalendarEntryCategoryParticipatingCalendarEntryName),
						CalendarEntryCategory = { Id = RoutingFormIdValue },
						Participant = { Type = MigrationDbContextTables.CalendarEntryPacket, Id = PacketId },
						Created = { At = Group.Created_At }
					},
					Source = { Content = Serialize(Group) }
				}.Create();
		}

		// Only unbooked submissions get a prospective packet here; booked ones point at their
		// event's id instead.
		if (Include_CalendarEntry.IsEnabled() && !Group.Booked)
		{
			yield return new Frame<CalendarEntryPacket>()
				{
					Original =
					{
						Status = PacketStatus.Prospective,
						Id = PacketId,
						Subject = RoutingForm?.Name ?? "",
						Created = { At = Group.Created_At }
					},
					Source = { Content = Serialize(Group) }
				}.Create();
		}

		if (Include_CalendarEntryCustomFieldValue.IsEnabled())
		{
			foreach (RoutingFormInstanceSummaryJsonQuestions QuestionAndAnswer in Group.Questions_And_Answers.EmptyIfNull())
			{
				// For packet "abc", question "q1" and answers ["x","y"], ids aggregate
				// ("abc","q1","0") and ("abc","q1","1"), with display orders 0 and 1; a null Uuid
				// becomes empty.
				foreach ((int Index, string? Value) in QuestionAndAnswer.Answers.EmptyIfNull().WithIndexes())
				{
					yield return new Frame<CustomFieldValuePacket>()
						{
							Original =
							{
								Id = Frame.AggregateId(PacketId, QuestionAndAnswer.Uuid ?? "", $"{Index}"),
								DisplayOrder = Index,
								Value = Value ?? "",
								Parent = PolymorphicIds.From(PacketId, CalendarEntryCategoryParticipatingCalendarEntryName),
								CustomFieldDefinition = { Id = QuestionAndAnswer.Uuid ?? "" }
							}
						}.CreateIfValid();
				}
			}
		}

		if (Include_CalendarEntryCustomFieldValue.IsEnabled())
		{
			// Value ids are per packet, but definition ids combine only table and field name, so
			// all submissions share the same UTM definitions.
			foreach ((string TableName, string FieldName, string? Value) in new[]
				{
					(MigrationDbContextTables.CalendarEntryPacket, UtmTable.UtmCampaign, Group.Utm_Parameters?.Utm_Campaign),
					(MigrationDbContextTables.CalendarEntryPacket, UtmTable.UtmContent, Group.Utm_Parameters?.Utm_Content),
					(MigrationDbContextTables.CalendarEntryPacket, UtmTable.UtmMedium, Group.Utm_Parameters?.Utm_Medium),
					(MigrationDbContextTables.CalendarEntryPacket, UtmTable.UtmSource, Group.Utm_Parameters?.Utm_Source),
					(MigrationDbContextTables.CalendarEntryPacket, UtmTable.UtmTerm, Group.Utm_Parameters?.Utm_Term),
					(MigrationDbContextTables.CalendarEntryPacket, UtmTable.UtmUrl, RoutingForm?.Name)
				}
			)
			{
				yield return new Frame<CustomFieldValuePacket>()
					{
						Original =
						{
							Id = Frame.AggregateId(PacketId, FieldName),
							Value = Value ?? "",
							Parent = PolymorphicIds.From(PacketId, TableName),
							CustomFieldDefinition = { Id = Frame.AggregateId(TableName, FieldName) }
						}
					}.CreateIfValid();
			}
		}
	}

	/// <summary>
	/// Items come straight from the summary query with no filtering.
	/// </summary>
	protected override IAsyncEnumerable<RoutingFormInstanceSummaryJson> GetItemsAsync(CancellationToken Token) => Cache;
}
