/*
 * Turns each Clio task record into migration packets: a category link, the task entry itself, a
 * related-matter link, one assignment link per distinct assignee, and a statute-date custom field
 * value on the task's matter. Each kind is produced only when its Include flag is enabled, and
 * packets are yielded lazily in that order. GetItemsAsync chooses where tasks come from: the task
 * synchronizer's API client cache when a client is set, otherwise the base agent's items.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Clio.Agents;
using CYNOVIA.Clio.Entities.Json;
using UniversalMigrator.Common.Storage.Extensions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

	internal class TaskEntryAgent : Agent<TaskJson, Include_Any> {

		public required Include_TaskEntry Include_TaskEntry { protected get; init; }
		public required Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { protected get; init; }
		public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
		public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
		public required Include_TaskEntryAssignedToContact Include_TaskEntryAssignedToContact { protected get; init; }
		public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
		public required TaskEntrySynchronizer TaskEntries { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(TaskJson Input, QueryExtractorInputContext InputContext, CYNOVIA.Clio.Caching.CachedApiClient ApiClient) {
			// Every status other than Complete maps to Incomplete.
			TaskEntryPacketStage stage = Input.Status == TaskJsonStatus.Complete ? TaskEntryPacketStage.Complete : TaskEntryPacketStage.Incomplete;
			// Low and High map directly; every other priority falls back to Normal.
			TaskEntryPacketPriority priority = Input.Priority switch {
				TaskJsonPriority.Low => TaskEntryPacketPriority.Low,
				TaskJsonPriority.High => TaskEntryPacketPriority.High,
				_ => TaskEntryPacketPriority.Normal,
			};
			var taskId = $"{Input.Id}";
			// The matter id and table found here feed both the related-matter link and the custom
			// field value below.
			var (matterId, matterTable) = PolymorphicIds.FirstValidOrBlank(
				($"{Input.Matter?.Id}", MigrationDbContextTables.MatterPacket)
			);

			if (Include_TaskEntryCategoryParticipatingTaskEntry.IsEnabled()) {
				// The task id serves as this packet's id and as the participant id, so each task
				// gives at most one category link.
				var packet = new Frame<TaskEntryCategoryParticipatingEntityPacket>() {
					Original = {
						Id = taskId,
						TaskEntryCategory = {
							Id = $"{Input.Task_Type?.Id}",
						},
						Participant = {
							Type = MigrationDbContextTables.TaskEntryPacket,
							Id = taskId,
						},
					},
				}.CreateIfValid();
				if (packet != null) yield return packet;
			}
			if (Include_TaskEntry.IsEnabled()) {
				// Subject falls back to the literal text "Name" when the task has none, and the
				// description is read as HTML only when its text type is Rich_Text.
				var packet = new Frame<TaskEntryPacket>() {
					Original = {
						Id = taskId,
						Stage = stage,
						Subject = Input.Name ?? nameof(Input.Name),
						Description = TextMember.FromHtmlOrText(
								Input.Description,
								Input.Description_Text_Type == TextFormat.Rich_Text
						),
						Completed = { At = Input.Completed_At },
						Due = { At = Input.Due_At },
						Priority = priority,
						Created = {
							By = PolymorphicIds.FromUser($"{Input.Assigner?.Id}"),
						},
					},
					Source = {
						Content = Serialize(Input),
						View_Url = GetViewUrl(Input),
					},
				}.WithMeta(Input).Create();
				if (packet != null) yield return packet;
			}
			if (Include_TaskEntryRelatedMatter.IsEnabled()) {
				var packet = new Frame<TaskEntryRelatedEntityPacket>() {
					Original = {
						Id = taskId,
						TaskEntry = {
							Id = taskId,
						},
						RelatedTo = PolymorphicIds.From(matterId, matterTable),
					},
				}.CreateIfValid();
				if (packet != null) yield return packet;
			}
			// The single Assignee and the Assignees list are merged, nulls dropped, and duplicates
			// removed by Id and Type. For example, Assignee user 5 plus Assignees [user 5, contact
			// 5] gives two links, not three.
			var assignees = new List<ContactOrUserJson> {
				Input.Assignee,
				Input.Assignees.EmptyIfNull(),
			}.WhereIsNotNull()
			 .DistinctBy(x => new { x.Id, x.Type })
			 .ToList();
			foreach (var assignee in assignees) {
				var assigneeId = $"{assignee.Id}";
				// Person and Company count as contacts; any other type gets the text "Type" as its
				// table, which neither branch below accepts, so no packet is made for it.
				var assigneeTable = assignee.Type switch {
					ContactOrUserType.User => MigrationDbContextTables.UserPacket,
					ContactOrUserType.Contact or ContactOrUserType.Person or ContactOrUserType.Company => MigrationDbContextTables.ContactPacket,
					_ => nameof(ContactOrUserJson.Type),
				};

				// Users are gated by the assigned-to-user flag and contacts by the
				// assigned-to-contact flag.
				if (assigneeTable == MigrationDbContextTables.UserPacket
					? Include_TaskEntryAssignedToUser.IsEnabled()
					: assigneeTable == MigrationDbContextTables.ContactPacket && Include_TaskEntryAssignedToContact.IsEnabled()) {
					var packet = new Frame<TaskEntryAssignedToEntityPacket> {
						Original = {
							Id = Frame.AggregateId(taskId, assigneeTable, assigneeId),
							TaskEntry = {
								Id = taskId,
							},
							AssignedTo = PolymorphicIds.From(assigneeId, assigneeTable),
						},
					}.CreateIfValid();
					if (packet != null) yield return packet;
				}
			}
			// Only tasks marked as statute of limitations produce a value, and the task's due date
			// becomes it.
			if (Include_MatterCustomFieldValue.IsEnabled() && Input.Statute_Of_Limitations) {
				foreach (var (fieldDefinitionId, stringValue) in new[] {
					(CustomFieldDefinitionPacketNames.Statute_Date, CustomFieldValuePacket.StringValue(Input.Due_At))
				}) {
					// The id joins matter and field definition, so every statute task on the same
					// matter yields the same id.
					var packet = new Frame<CustomFieldValuePacket>() {
						Original = {
							Id = Frame.AggregateId(matterId, matterTable, fieldDefinitionId),
							Value = stringValue,
							Parent = PolymorphicIds.From(matterId, matterTable),
							CustomFieldDefinition = {
								Id = Frame.AggregateId(matterTable, fieldDefinitionId),
							},
						},
					}.CreateIfValid();
					if (packet != null) yield return packet;
				}
			}
		}

		protected override IAsyncEnumerable<TaskJson> GetItemsAsync(CancellationToken Token) {
			var items = base.GetItemsAsync(Token);
			// When the synchronizer has a client, tasks are read from that client's task cache
			// instead of the base source.
			if (TaskEntries.ApiClient is { } client) {
				items = client.Tasks.Cache.WhereEnumerableAsync();
			}
			return items;
		}
	}
