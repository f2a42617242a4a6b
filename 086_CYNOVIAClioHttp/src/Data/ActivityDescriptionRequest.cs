/*
 * Holds the optional fields of an activity description and, in GetNextContent, copies them into an
 * ExpandoObject under the snake_case names default, name and visible_to_co_counsel.
 */
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class ActivityDescriptionRequest : RequestBase
{
	public Optional<bool?> Default { get; set; } = new();
	public Optional<string?> Name { get; set; } = new();

	public Optional<bool?> Visible_To_Co_Counsel { get; set; } = new();

	protected override object GetNextContent() => new System.Dynamic.ExpandoObject()
		.AddProperty(Default, "default")
		.AddProperty(Name, "name")
		.AddProperty(Visible_To_Co_Counsel, "visible_to_co_counsel");
}
