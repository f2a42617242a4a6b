/*
 * Caches PicklistItem records by long id and adds a lookup built from that cache. The lookup is
 * keyed by type, code and culture. Keys are stored upper-cased, and queries are upper-cased the
 * same way, so matching ignores case.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Framework;
using Framework.LegacyEncryption;
using UniversalMigrator.Data;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal class PicklistItemCache : LegacyDatabaseDictionary<LegacyDatabase, long, PicklistItem>
{
}

internal class PicklistItemLookup_ByTypeByCodeByCulture : AsyncLookup<(string, string, string), PicklistItem, PicklistItem>.FromQuery<PicklistItemCache>
{
	protected override (string, string, string) GetId(PicklistItem Input)
	{
		// All three parts are upper-cased so that stored keys match the normalized keys built in
		// GetByIds; for example, ("Title","mr","en-gb") is stored as ("TITLE","MR","EN-GB").
		return (Input.Type.ToUpperInvariant(), Input.Code.ToUpperInvariant(), Input.Culture.ToUpperInvariant());
	}

	public IEnumerable<PicklistItem> GetByIds(string? Type, string? Code)
	{
		// With this overload the culture is Cultures.Default, so callers look items up by type and
		// code alone.
		return GetByIds(Type, Code, Cultures.Default);
	}

	public IEnumerable<PicklistItem> GetByIds(string? Type, string? Code, string? Culture)
	{
		IEnumerable<PicklistItem> Output = Enumerable.Empty<PicklistItem>();

		string NormalizedType = Type.Coalesce().ToUpperInvariant();
		string NormalizedCode = Code.Coalesce().ToUpperInvariant();
		string NormalizedCulture = Culture.Coalesce().ToUpperInvariant();

		// A null argument yields the empty sequence, whatever Coalesce produced for it; only when
		// all three arguments are non-null is the indexer queried.
		if (Type is not null && Code is not null && Culture is not null)
		{
			Output = ByIds[(NormalizedType, NormalizedCode, NormalizedCulture)];
		}

		return Output;
	}
}
