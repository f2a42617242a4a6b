/*
 * Indexes every user read from UserCache by user name. Names are compared case-insensitively with
 * the invariant culture, so differently cased spellings of the same name find the same user.
 */
using System;
using System.Collections.Generic;
using U = UniversalMigrator.Extract.PeldaRix.Legacy;
using static System.Text.RegularExpressions.Regex;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using System.Data.Common;
using U_LegacyDatabase = UniversalMigrator.Extract.PeldaRix.Legacy.LegacyDatabase;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

internal class UserCache_ByUserName : System.Threading.Tasks.AsyncLookup<string, U.User>
{
	public required UserCache Cache { protected get; init; }

	protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
	protected override string GetId(U.User Input) => Input.UserName;
	protected override IAsyncEnumerable<U.User> GetValuesAsync() => Cache;
}
