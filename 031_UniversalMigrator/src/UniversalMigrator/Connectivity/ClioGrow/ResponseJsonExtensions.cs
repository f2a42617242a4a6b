/*
 * Every element of a requested type is gathered from a response, whatever member holds it, and
 * FirstOrDefault returns the first one.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace UniversalMigrator.Connectivity.ClioGrow;

public static class ResponseJsonExtensions
{
	public static TJson? FirstOrDefault<TJson>(this ResponseJson This)
		=> This.ToImmutableArray<TJson>().FirstOrDefault();

	public static global::System.Collections.Immutable.ImmutableArray<TJson> ToImmutableArray<TJson>(this ResponseJson This)
	{
		// An unset nullable array boxes to null, and OfType skips nulls, so absent members add
		// nothing. A null response adds nothing at all.
		var collections = new object?[]
		{
			This?.Tags,
			This?.Sources,
			This?.Statuses,
			This?.Matter_Types,
			This?.Matter_Statuses,
			This?.Locations,
			This?.Lex_Customs,
			This?.Past_Timeline,
			This?.Upcoming_Timeline,
			This?.Letters,
			This?.Intake_Forms,
			This?.Contacts,
			This?.Matters,
			This?.Account,
			This?.Contact,
			This?.Matter,
			This?.User,
		};
		var jsons = new List<TJson>();
		// List items come first, in member order, before any single objects, so for
		// TimelineEntryJson the past entries come before the upcoming ones.
		jsons.AddRange(collections.OfType<IEnumerable<TJson>>().SelectMany(it => it));
		jsons.AddRange(collections.OfType<TJson>());
		return jsons.ToImmutableArray();
	}
}
