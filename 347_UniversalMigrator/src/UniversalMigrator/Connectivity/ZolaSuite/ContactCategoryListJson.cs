/*
 * Defines the JSON shape of the category list response: a wrapper whose ContactTypes array may be
 * absent, and a record for each category whose ContactTypeId serves as its IHasId key and, with
 * ContactType_Type, appears in its debugger display.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;
using System.Collections.Immutable;
using System.Text.Json;

internal record ContactCategoryListJson
	: JsonRecord
{
	public ImmutableArray<ContactCategoryJson>? ContactTypes { get; init; }
}

public record ContactCategoryJson
	: JsonRecord,
	IHasId<long>
{
	public long ContactTypeId { get; init; }
	public long ContactTypeFirmId { get; init; }
	public string? ContactType_Type { get; init; }

	long IHasId<long>.Id => ContactTypeId;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(ContactTypeId)
			.Data.Add(ContactType_Type);
	}
}
