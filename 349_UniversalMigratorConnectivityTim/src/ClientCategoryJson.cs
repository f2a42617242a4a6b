/*
 * Init-only record giving a category name and description; its debugger summary appends the name
 * as data.
 */
namespace UniversalMigrator.Connectivity.TimeSolv;

public record ClientCategoryJson : JsonBase <long> {

	public string Name { get; init; }

	public string Description { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder) {
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data
			.Add(Name);
	}

}
