/*
 * Builds a task's content as an ExpandoObject. GetNextContent, which overrides RequestBase, passes
 * each Optional property to AddIdProperty or AddProperty together with its key. The Assignees ids
 * are each wrapped in an IdRequest, and the resulting list is added under "assignees".
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Extensions;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Data {
	public class TaskRequest : RequestBase {
		/// <summary>
		/// Every property starts as new(), which is the same value Convert returns for an absent
		/// list.
		/// </summary>
		public Optional<long?> Assignee_Id { get; set; } = new();
		public Optional<ContactOrUserType?> Assignee_Type { get; set; } = new();
		/// <summary>
		/// These are plain ids. GetNextContent does not send the numbers directly but turns each
		/// one into the content of its own IdRequest.
		/// </summary>
		public Optional<List<long>> Assignees { get; set; } = new();
		public Optional<bool?> Cascading { get; set; } = new();
		public Optional<long?> Cascading_Offset { get; set; } = new();
		public Optional<TaskJsonOffsetType?> Cascading_Offset_Polarity { get; set; } = new();
		public Optional<TaskJsonOffsetPolarity?> Cascading_Offset_Type { get; set; } = new();
		public Optional<long?> Cascading_Source { get; set; } = new();
		public Optional<string> Description { get; set; } = new();
		public Optional<TextFormat?> Description_Text_Type { get; set; } = new();
		public Optional<DateTimeOffset?> Due_At { get; set; } = new();
		public Optional<long?> MatterId { get; set; } = new();
		public Optional<string> Name { get; set; } = new();
		public Optional<bool?> Notify_Completion { get; set; } = new();
		public Optional<TaskJsonPermission?> Permission { get; set; } = new();
		public Optional<string> Priority { get; set; } = new();
		public Optional<TaskJsonStatus?> Status { get; set; } = new();
		public Optional<long?> TaskTypeId { get; set; } = new();
		public Optional<TimeSpan?> Time_Estimated { get; set; } = new();
		protected override object? GetNextContent() {
			// Assignee_Id, MatterId and TaskTypeId go through AddIdProperty, and the rest go
			// through AddProperty. Description_Text_Type and Time_Estimated also hand
			// LowerStringValue and DuationInSeconds to AddProperty.
			ExpandoObject ret = new ExpandoObject()
				   .AddIdProperty(Assignee_Id, "assignee")
				   .AddIdProperty(MatterId, "matter")
				   .AddIdProperty(TaskTypeId, "task_type")
				   .AddProperty(Assignee_Type, "assignee.type")
				   .AddProperty(Cascading, "cascading")
				   .AddProperty(Cascading_Offset, "cascading_offset")
				   .AddProperty(Cascading_Offset_Polarity, "cascading_offset_polarity")
				   .AddProperty(Cascading_Offset_Type, "cascading_offset_type")
				   .AddProperty(Cascading_Source, "cascading_source")
				   .AddProperty(Description, "description")
				   .AddProperty(Description_Text_Type, "description_text_type", LowerStringValue)
				   .AddProperty(Due_At, "due_at")
				   .AddProperty(Name, "name")
				   .AddProperty(Notify_Completion, "notify_completion")
				   .AddProperty(Permission, "permission")
				   .AddProperty(Priority, "priority")
				   .AddProperty(Status, "status")
				   .AddProperty(Time_Estimated, "time_estimated", DuationInSeconds);
			Optional<List<ExpandoObject?>> assignees = new();
			// The "assignees" key is added only when Assignees is present. A present but null list
			// becomes an empty list. For example, [5, 7] becomes two objects, one from IdRequest {
			// Id = 5 } and one from IdRequest { Id = 7 }.
			if (Assignees.IsPresent == true) {
				// This follows the same steps as Convert. An id whose IdRequest content is null is
				// dropped, so the list can be shorter than Assignees.
				assignees = Optional.Create<List<ExpandoObject?>>((from x in Assignees.Value ?? new List<long>()
															   let xx = new IdRequest() { Id = x }.GetContent<ExpandoObject>()
															   where xx != null
															   select xx).ToList());
				ret = ret.AddProperty(assignees, "assignees");
			}
			return ret;
		}
	}
}
