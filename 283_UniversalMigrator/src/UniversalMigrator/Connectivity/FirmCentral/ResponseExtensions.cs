/*
 * Turns a possibly null collection response into a sequence that is never null.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.FirmCentral;

public static class ResponseExtensions
{
	public static IEnumerable<TJson> EmptyIfNull<TJson>(this CollectionResponseJson<TJson>? This)
	{
		return (This?.Collection).EmptyIfNull();
	}
}
