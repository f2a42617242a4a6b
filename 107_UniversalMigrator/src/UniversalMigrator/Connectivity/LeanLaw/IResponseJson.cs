/*
 * Exposes a response's items as an immutable array of a caller-chosen type.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeanLaw;

public interface IResponseJson
{
	ImmutableArray<TJson> GetValues<TJson>();
}
