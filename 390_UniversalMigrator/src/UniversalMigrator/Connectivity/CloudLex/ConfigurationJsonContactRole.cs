using System.Text.Json.Serialization;
namespace UniversalMigrator.Connectivity.CloudLex;
/// <summary>
/// Reference to a CloudLex Case Contact Role
/// </summary>
public record ConfigurationJsonContactRole
	: ContactRefJson
{
	/// <summary>
	/// Name of the Contact Role.
	/// </summary>
	[JsonPropertyName("contact_role_name")]
	public string Name { get; init; }

	/// <summary>
	/// Adds only the role name; any id in the debugger output comes from the base builder and is
	/// not repeated here.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
