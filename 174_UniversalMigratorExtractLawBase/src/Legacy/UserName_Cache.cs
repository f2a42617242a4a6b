/*
 * Adds two indexes over UserName rows, one by initials and one by login, built once during
 * initialization.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace UniversalMigrator.Extract.LawBase.Legacy;

internal class UserName_Cache
	: LegacyDatabaseArray<
		LegacyDatabase,
		UserName
	> {
	protected override async Task InitializeAsync() {
		await base.InitializeAsync();
		// Lookups are used instead of dictionaries, so users who share initials or a login are
		// kept together as a group rather than causing an error; keys are compared
		// case-sensitively.
		this.ByInitials = Values.ToLookup(x => x.Initials);
		this.ByLogin = Values.ToLookup(x => x.Login);
	}

	public ILookup<string, UserName> ByInitials {
		get;
		private set;
	} = ILookups<string, UserName>.Empty;

	public ILookup<string, UserName> ByLogin {
		get;
		private set;
	} = ILookups<string, UserName>.Empty;
}
