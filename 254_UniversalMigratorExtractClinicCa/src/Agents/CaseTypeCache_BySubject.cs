/*
 * Presents a CaseTypeCache to AsyncLookup as a string-keyed source, with the cache as the async
 * sequence and each entry keyed by Subject.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Extract.ClinicCases.Legacy;

namespace UniversalMigrator.Extract.ClinicCases.Agents
{
	internal class CaseTypeCache_BySubject
		: AsyncLookup<string, CustomFieldOptions_CaseType>
	{
		public required CaseTypeCache Cache
		{
			protected get;
			init;
		}

		protected override string
		GetId(
			CustomFieldOptions_CaseType Input
		)
		{
			return Input.Subject;
		}

		protected override IAsyncEnumerable<CustomFieldOptions_CaseType>
		GetValuesAsync()
		{
			// This compiles only because CaseTypeCache enumerates asynchronously over case type
			// options.
			return Cache;
		}
	}
}
