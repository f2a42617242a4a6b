/*
 * Treatment category lookup: string-keyed records carrying a name attribute, plus the query
 * endpoint class for them.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

public record TreatmentCategoryJsonAttributes : JsonRecord
{
	public string? Name { get; init; }

	/// <summary>
	/// Name, even when null, is appended after the base display data.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}

public class TreatmentCategoryEndpoint : QueryEndpoint<TreatmentCategoryJson, string>;

public record TreatmentCategoryJson : JsonBase<string, TreatmentCategoryJsonAttributes>
;
