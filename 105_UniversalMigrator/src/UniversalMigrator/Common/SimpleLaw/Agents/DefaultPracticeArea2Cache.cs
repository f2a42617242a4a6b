/*
 * Loads every PracticeArea2 record and returns the first whose sub-practice name equals "Initial
 * Consultation". It returns null when none matches, even though the type is declared non-nullable.
 */
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Common.SimpleLaw.Agents;

public class DefaultPracticeArea2Cache : AsyncValue<PracticeArea2Json>
{
	public required PracticeArea2ApiQuery Query { protected get; init; }

	protected override async Task<PracticeArea2Json> GetValueAsync()
	{
		return
			(await Query.ToListAsync())
			.Where(x => x.SubPracticeName.AsText().Equals(@"Initial Consultation"))
			.FirstOrDefault()!
			;
	}
}
