/*
 * Document category record read from JSON; its Id is mapped from the DocCatId property.
 */
namespace UniversalMigrator.Connectivity.LandeDex;

public record DocumentCategoryJson:JsonRecord<Int64>
{
	[JsonPropertyName("DocCatId")]
	public override Int64 Id { get; init; }

	/// <seealso cref="UniversalIntegrationId.DocumentCategories"/>
	public String CatName { get; init; } = null!;

	/// <summary>
	/// The debugger display adds the category name to the base display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	=> base.GetDebuggerDisplayBuilder(Builder)
	.Data	.Add(CatName);
}
