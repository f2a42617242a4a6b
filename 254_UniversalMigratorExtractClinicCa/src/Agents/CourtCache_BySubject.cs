/*
 * Presents a CourtCache to AsyncLookup as a string-keyed source, with the cache as the async
 * sequence and each court option keyed by Subject.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Extract.ClinicCases.Legacy;

namespace UniversalMigrator.Extract.ClinicCases.Agents
{
	internal class CourtCache_BySubject
		: AsyncLookup<string, CustomFieldOptions_Courts>
	{
		public required CourtCache Cache
		{
			protected get;
			init;
		}

		protected override string
		GetId(
			CustomFieldOptions_Courts Input
		)
		{
			return Input.Subject;
		}

		protected override IAsyncEnumerable<CustomFieldOptions_Courts>
		GetValuesAsync()
		{
			// Valid because CourtCache itself enumerates asynchronously over court options.
			return Cache;
		}
	}
}
