/*
 * Chooses a default practice area from PracticeAreaApiCache, keeping only enabled entries. Names
 * containing Alphabet.Letters.A come first, then shorter names, then billable ones.
 */
namespace UniversalMigrator.Common.FenviRex.Agents
{
	public class PracticeAreaApiCache_General : AsyncValue<PracticeAreaJson>.FirstOrDefault<PracticeAreaApiCache>
	{
		/// <summary>
		/// A null name counts as length zero.
		/// </summary>
		protected override IAsyncEnumerable<PracticeAreaJson> Where(IAsyncEnumerable<PracticeAreaJson> Input) =>
			from x in base.Where(Input)
			let Matches = x.Name.AsText().Contains(Alphabet.Letters.A)
			let NameLength = x.Name?.Length ?? 0
			let IsBillable = x.IsBillable
			let IsEnabled = !x.IsDisabled
			orderby Matches descending, NameLength, IsBillable descending
			where IsEnabled
			select x;
	}
}
