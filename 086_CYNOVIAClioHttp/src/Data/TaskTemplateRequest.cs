/*
 * Builds a task template's content. GetNextContent passes Description, Name, Priority and Private
 * to AddProperty under keys matching their lowercase names and returns the ExpandoObject.
 */
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Extensions;

namespace CYNOVIA.Clio.Http.Data {
	public class TaskTemplateRequest : RequestBase {
		public Optional<string> Description { get; set; } = new();
		public Optional<string> Name { get; set; } = new();
		public Optional<TaskJsonPriority> Priority { get; set; } = new();
		public Optional<bool?> Private { get; set; } = new();
		protected override object? GetNextContent() {
			ExpandoObject ret = new ExpandoObject()
				   .AddProperty(Description, "description")
				   .AddProperty(Name, "name")
				   .AddProperty(Priority, "priority")
				   .AddProperty(Private, "private");
			return ret;
		}
	}
}
