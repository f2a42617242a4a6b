/*
 * Finds the document file and email locations among loaded preferences. Each name's AsText form is
 * compared with a label built from Users.Edit_user_settings, and the matching values are reduced
 * with Coalesce.
 */
using System.Collections.Generic;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

internal static class PreferenceExtensions
{
	public static string? GetDocumentFileLocation(this IEnumerable<Preference> This) =>
		This
			.Where(x => x.Name.AsText().Equals($"{Users.Edit_user_settings}: Documents file location"))
			.Select(x => x.Value)
			.Coalesce();

	public static string? GetDocumentEmailLocation(this IEnumerable<Preference> This) =>
		This
			.Where(x => x.Name.AsText().Equals($"{Users.Edit_user_settings}: Documents email location"))
			.Select(x => x.Value)
			.Coalesce();
}
