/*
 * Describes one user. Name is read from the JSON displayName field, Type has no attribute, and the
 * debugger display adds Type and then Name.
 */
namespace UniversalMigrator.Connectivity.LexWorkplace;

using System.Text.Json;
using System.Text.Json.Serialization;

public partial record UserJson : System.Text.Json.JsonRecord<long>
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Type)
			.Data.Add(Name);
	}
	
	[JsonPropertyName("displayName")]
	public string? Name { get; init; } = null;
	public string? Type { get; init; } = null;
}
