using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.FirmCentral.Matters.Contacts;

/// <summary>
/// The contacts related to a matter.
/// </summary>
public record RelatedContactsResponseJson : JsonBase
{
	public ImmutableArray<RelatedContactJson>? Contacts { get; init; }
}

/// <summary>
/// A contact related to a matter, with the description of its relationship.
/// </summary>
public record RelatedContactJson : JsonBase
{
	public string? ContactId { get; init; }
	public string? Description { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Id.Add(ContactId).Data.Add(Description);
}
