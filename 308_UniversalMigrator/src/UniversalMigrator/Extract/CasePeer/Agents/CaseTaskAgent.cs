/*
 * Turns each case task from the Cache query into up to three kinds of migration frames, each
 * behind its own include flag. The task entry frame comes first, then a link from the task to its
 * case as a matter, then one assignment link per user the task is directed to. All three reuse one
 * task id worked out up front, so the links point at the same task entry. The task's priority name
 * is looked up in the Priorities cache before the entry is built.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePeer.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Extensions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeer.Agents;

#pragma warning disable WorkspaceRule014, WorkspaceRule029
internal class CaseTaskAgent : Agent<CaseTaskJson, Include_Any> {
#pragma warning restore WorkspaceRule014, WorkspaceRule029

	public required Include_TaskEntry Include_TaskEntry { protected get; init; }

	public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }

	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }

	/// <summary>
	/// Source of the task records; GetItemsAsync returns it directly as the stream to convert.
	/// </summary>
	public required CaseTaskApiQuery Cache { protected get; init; }

	/// <summary>
	/// Priority records keyed by id, read only to turn a task's priority relationship into a name.
	/// </summary>
	public required PriorityApiCache Priorities { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(CaseTaskJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext) {
		// Worked out once so the entry, the matter link and the assignment links all carry the
		// same task id.
		string NewTaskId = Agent<CaseTaskJson, Include_Any>.GetCaseTaskId(Input.Id);

		string NewTableName_TaskEntryPacket = MigrationDbContextTables.TaskEntryPacket;

		if (FlagOptions.IsEnabled(this.Include_TaskEntry)) {
			// If Priorities.ById lacks the id, the lookup returns the supplied null, so a null
			// name reaches Parse.
			TaskEntryPacketPriority PriorityName = TaskEntryPacketPriorities.Parse(Priorities.ById.TryGetValue(Input.Relationships?.Priority?.Data?.Id, null)?.Attributes?.Name);

			Frame<TaskEntryPacket> New_TaskEntry = new();
			New_TaskEntry.Original.Id = NewTaskId;
			// A missing or null Complete flag counts as not complete, so such tasks come out
			// Incomplete.
			New_TaskEntry.Original.Stage = Input.Attributes?.Complete ?? false ? TaskEntryPacketStage.Complete : TaskEntryPacketStage.Incomplete;
			New_TaskEntry.Original.Description = TextMember.FromHtmlOrText(Input.Attributes?.Task);
			New_TaskEntry.Original.Due.At = Input.Attributes?.Task_Due_Date;
			New_TaskEntry.Original.Priority = PriorityName;
			New_TaskEntry.Original.Completed.At = Input.Attributes?.CompletedDate;
			New_TaskEntry.Original.Completed.By = PolymorphicIds.FromUser(Agent<CaseTaskJson, Include_Any>.GetCaseWorkerId(Input.Relationships?.CompletedBy?.Data?.Id));
			New_TaskEntry.Original.Created.By = PolymorphicIds.FromUser(Agent<CaseTaskJson, Include_Any>.GetCaseWorkerId(Input.Relationships?.CreatedBy?.Data?.Id));
			// The raw task is serialized into the frame's source alongside its view URL.
			New_TaskEntry.Source.Content = Agent<CaseTaskJson, Include_Any>.Serialize(Input);
			New_TaskEntry.Source.View_Url = this.GetViewUrl(Input);

			Frame<TaskEntryPacket> NewItem = New_TaskEntry.WithMeta(Input).Create();

			yield return NewItem;
		}

		if (FlagOptions.IsEnabled(this.Include_TaskEntryRelatedMatter)) {
			string NewCaseId = Agent<CaseTaskJson, Include_Any>.GetCaseId(Input.Relationships?.Case?.Data?.Id);
			string NewTableName_MatterPacket = MigrationDbContextTables.MatterPacket;

			Frame<TaskEntryRelatedEntityPacket> New_TaskEntryRelatedMatter = new();
			// The link reuses the task id as its own id, so each task gets at most one matter
			// link.
			New_TaskEntryRelatedMatter.Original.Id = NewTaskId;
			New_TaskEntryRelatedMatter.Original.TaskEntry.Id = NewTaskId;
			New_TaskEntryRelatedMatter.Original.RelatedTo = PolymorphicIds.From(NewCaseId, NewTableName_MatterPacket);

			// CreateIfValid returns a nullable frame, and whatever it returns is yielded.
			Frame<TaskEntryRelatedEntityPacket>? NewItem = New_TaskEntryRelatedMatter.CreateIfValid();

			yield return NewItem;
		}

		if (FlagOptions.IsEnabled(this.Include_TaskEntryAssignedToUser)) {
			// A null relationship chain or a null DirectedTo list yields no assignment frames.
			foreach (IdReferenceJson<string> AssignedToUser in Input.Relationships?.DirectedTo?.Data ?? []) {
				string NewCaseWorkerId = Agent<CaseTaskJson, Include_Any>.GetCaseWorkerId(AssignedToUser.Id);
				string NewTableName_UserPacket = MigrationDbContextTables.UserPacket;

				Frame<TaskEntryAssignedToEntityPacket> New_TaskEntryAssignedTo = new();
				// Built from both the task id and the worker id, since several assignment frames
				// share one task.
				New_TaskEntryAssignedTo.Original.Id = Frame.AggregateId(NewTaskId, NewCaseWorkerId);
				New_TaskEntryAssignedTo.Original.TaskEntry.Id = NewTaskId;
				New_TaskEntryAssignedTo.Original.AssignedTo = PolymorphicIds.From(NewCaseWorkerId, NewTableName_UserPacket);

				Frame<TaskEntryAssignedToEntityPacket>? NewItem = New_TaskEntryAssignedTo.CreateIfValid();

				yield return NewItem;
			}
		}
	}

	protected override IAsyncEnumerable<CaseTaskJson> GetItemsAsync(CancellationToken Token) {
		return Cache;
	}
}
