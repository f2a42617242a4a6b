/*
 * Caches MatterStatus records by long id and adds a second lookup keyed by each status's
 * ReferenceCode. The second lookup is filled from MatterStatusCache through AsyncLookup's
 * FromQuery.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Framework;
using Framework.LegacyEncryption;
using UniversalMigrator.Data;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal class MatterStatusCache : LegacyDatabaseDictionary<LegacyDatabase, long, MatterStatus>
{
}

internal class MatterStatusCache_ByReferenceCode : AsyncLookup<string, MatterStatus, MatterStatus>.FromQuery<MatterStatusCache>
{
	protected override IEqualityComparer<string> GetIdsComparer()
	{
		// Keys match without regard to case, so a query for "open" finds a status whose
		// ReferenceCode is "OPEN".
		return StringComparer.InvariantCultureIgnoreCase;
	}

	protected override string GetId(MatterStatus Input)
	{
		return Input.ReferenceCode;
	}
}
