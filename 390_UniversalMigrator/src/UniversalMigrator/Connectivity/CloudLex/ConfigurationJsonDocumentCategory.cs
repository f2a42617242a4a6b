using System.Text.Json.Serialization;
namespace UniversalMigrator.Connectivity.CloudLex;
/// <summary>
/// Reference to a CloudLex Document Category.
/// </summary>
public record ConfigurationJsonDocumentCategory
	: DocumentCategoryRefJson
{
	/// <summary>
	/// Name of the Document Category.
	/// </summary>
	[JsonPropertyName("doc_category_name")]
	public string Name { get; init; }

	/// <summary>
	/// The base builder runs first, then this adds the category's Id and Name, so the debugger
	/// shows the inherited reference id next to its name.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id).Data.Add(Name);
}
