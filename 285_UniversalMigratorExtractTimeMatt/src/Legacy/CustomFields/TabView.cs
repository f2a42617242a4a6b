/*
 * Pairs one tab's custom field definition and schema with its area views.
 */
#nullable enable

using System.Collections.Immutable;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

internal record TabView : DisplayRecord
{
	public TabView()
	{
		// An empty array rather than a default one keeps enumeration of Areas working when no
		// initializer sets it.
		this.Areas = ImmutableArray<AreaView>.Empty;
	}

	public required CustomFieldDefinition Definition { get; init; }

	public required TabSchema Schema { get; init; }

	public ImmutableArray<AreaView> Areas { get; init; }
}
