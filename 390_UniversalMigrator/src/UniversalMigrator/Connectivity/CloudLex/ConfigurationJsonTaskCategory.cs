using System.Text.Json;
using System.Text.Json.Serialization;
namespace UniversalMigrator.Connectivity.CloudLex;
/// <summary>
/// Reference to a CloudLex Task Category.
/// </summary>
public record ConfigurationJsonTaskCategory
	: JsonRecord
{
	/// <summary>
	/// Task Category ID.
	/// </summary>
	[JsonPropertyName("taskcategoryid")]
	public long TaskCategory1_Id { get; init; }
	
	/// <summary>
	/// Name of the Task Category.
	/// </summary>
	[JsonPropertyName("categoryname")]
	public string TaskCategory1_Name { get; init; }
	
	/// <summary>
	/// Task Sub-Category ID.
	/// </summary>
	[JsonPropertyName("tasksubcategoryid")]
	public long TaskCategory2_Id { get; init; }
	
	/// <summary>
	/// Name of the Task Sub-Category.
	/// </summary>
	[JsonPropertyName("name")]
	public string TaskCategory2_Name { get; init; }

	/// <summary>
	/// Uses the sub-category id and name as the displayed identity, so two rows sharing a parent
	/// category show distinctly; the parent id and name are omitted.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Id.Add(TaskCategory2_Id).Data.Add(TaskCategory2_Name);
}
