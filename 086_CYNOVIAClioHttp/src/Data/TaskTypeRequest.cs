/*
 * Builds a task type's content. GetNextContent passes Deleted_At and Name to AddProperty as
 * "deleted_at" and "name" and returns the ExpandoObject.
 */
using System;
using CYNOVIA.Clio.Entities.Json;
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Extensions;

namespace CYNOVIA.Clio.Http.Data {
	public class TaskTypeRequest : RequestBase {
		public Optional<DateTimeOffset?> Deleted_At { get; set; } = new();
		public Optional<string> Name { get; set; } = new();
		protected override object? GetNextContent() {
			ExpandoObject ret = new ExpandoObject()
				   .AddProperty(Deleted_At, "deleted_at")
				   .AddProperty(Name, "name");
			return ret;
		}
	}
}
