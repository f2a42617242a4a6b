/*
 * Note category lookup: a string-keyed record with a single name attribute, and the endpoint class
 * that queries such records.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

public record NoteCategoryJsonAttributes : JsonRecord
{
	public string? Name { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}

public class NoteCategoryEndpoint : QueryEndpoint<NoteCategoryJson, string>;

public record NoteCategoryJson : JsonBase<string, NoteCategoryJsonAttributes>
;
