/*
 * Loads the legacy preference rows and derives the document file and email locations from them.
 */
using System;
using System.Threading.Tasks;
using U = UniversalMigrator.Extract.PeldaRix.Legacy;
using static System.Text.RegularExpressions.Regex;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using System.Data.Common;
using U_LegacyDatabase = UniversalMigrator.Extract.PeldaRix.Legacy.LegacyDatabase;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

internal class PreferenceCache : System.Threading.Tasks.LegacyDatabaseArray<LegacyDatabase, U.Preference>
{
	/// <summary>
	/// Both locations start from the S_E_A.Preference defaults and are overwritten with whatever
	/// the extensions derive from Values during initialization.
	/// </summary>
	public string? DocumentFileLocation { get; private set; } = S_E_A.Preference.DocumentFileLocation;
	public string? DocumentEmailLocation { get; private set; } = S_E_A.Preference.DocumentEmailLocation;
	protected override async Task InitializeAsync()
	{
		// Base initialization must run first, because it fills Values, which both location lookups
		// read.
		await base.InitializeAsync();
		DocumentFileLocation = U.PreferenceExtensions.GetDocumentFileLocation(Values);
		DocumentEmailLocation = U.PreferenceExtensions.GetDocumentEmailLocation(Values);
	}
}
