/*
 * Record pairing a custom field's numeric id with its name and string value, derived from the
 * non-generic JsonRecord base.
 */
using System.Collections.Immutable;
using System.Text.Json;
#pragma warning disable CA1050
namespace UniversalMigrator.Connectivity.LeadDocket;

public record LeadDetailJsonCustomFieldValue : System.Text.Json.JsonRecord
{
	public long CustomFieldId { get; init; }

	public string Value { get; init; }

	public string Name { get; init; }

	/// <summary>
	/// Shows the field id, then Name and Value together as one name-value pair.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	=> base.GetDebuggerDisplayBuilder(Builder)
		.Id.Add(CustomFieldId)
		.Data.AddNameValue(Name, Value);
}
