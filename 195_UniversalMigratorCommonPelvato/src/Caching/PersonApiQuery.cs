using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Caching;

/// <summary>
/// The people of the firm's one staff response, current and former staff alike.
/// </summary>
public class PersonApiQuery : AsyncQuery<PersonJson>
{
	public required GetStaffApiCache Cache { protected get; init; }

	protected override IAsyncEnumerable<PersonJson> GetValuesAsync(CancellationToken Token)
		=> (Cache.Value?.People?.Values).EmptyIfNull().WhereIsNotNull().ToAsyncEnumerable();
}
