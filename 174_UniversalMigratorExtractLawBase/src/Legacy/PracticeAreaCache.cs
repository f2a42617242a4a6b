/*
 * Builds the set of distinct practice-area names from the link cache and keys each name by itself.
 */
using System.Collections.Generic;
using System.Linq;

namespace UniversalMigrator.Extract.LawBase.Legacy;

internal class PracticeAreaCache
	: AsyncDictionary<
			string,
			string
		> {
	protected override IAsyncEnumerable<string> GetValuesAsync() {
		// Distinct uses case-sensitive string equality, so names that differ only in case both
		// stay; the list is built in full before being exposed as an async sequence.
		return Cache.SafeValues.Select(x => x.Name).Distinct().ToList().ToAsyncEnumerable();
	}

	/// <summary>
	/// A practice area is kept by its name.
	/// </summary>
	protected override string GetId(string Input) => Input;

	/// <summary>
	/// Must be set when the object is created and is readable only by this type and its subclasses.
	/// </summary>
	public required CaseFileToPracticeArea_PracticeArea_Cache Cache {
		protected get;
		init;
	}
}
