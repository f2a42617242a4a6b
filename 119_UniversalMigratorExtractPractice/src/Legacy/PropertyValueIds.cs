/*
 * Exposes one fixed id, PracticeArea, as a get-only static value.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy
{
	internal static class PropertyValueIds
	{
		public static long PracticeArea { get; } = 9;
	}
}
