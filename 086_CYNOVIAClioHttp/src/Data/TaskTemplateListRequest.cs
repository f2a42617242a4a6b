/*
 * Gathers the description, name, priority and privacy values for a task template listing.
 * GetNextContent hands each value to AddProperty under its lowercase key and returns the resulting
 * ExpandoObject.
 */
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Extensions;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Data
{
	public class TaskTemplateListRequest : RequestBase
	{
		public Optional<string> Description { get; set; } = new();
		public Optional<string> Name { get; set; } = new();
		public Optional<TaskJsonPriority> Priority { get; set; } = new();
		public Optional<bool?> Private { get; set; } = new();

		protected override object? GetNextContent()
		{
			ExpandoObject ret = new ExpandoObject()
				   .AddProperty(Description, "description")
				   .AddProperty(Name, "name")
				   .AddProperty(Priority, "priority")
				   .AddProperty(Private, "private");
			
			return ret;
		}
	}
}
