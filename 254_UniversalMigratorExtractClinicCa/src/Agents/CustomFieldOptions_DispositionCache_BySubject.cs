/*
 * Feeds the disposition options held by a CustomFieldOptions_DispositionCache into AsyncLookup,
 * keyed by each entry's Subject string.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Extract.ClinicCases.Legacy;

namespace UniversalMigrator.Extract.ClinicCases.Agents
{
	internal class CustomFieldOptions_DispositionCache_BySubject
		: AsyncLookup<string, CustomFieldOptions_Disposition>
	{
		/// <summary>
		/// Required and init-only, so it is fixed at creation; only this class and subclasses can
		/// read it.
		/// </summary>
		public required CustomFieldOptions_DispositionCache Cache
		{
			protected get;
			init;
		}

		protected override string
		GetId(
			CustomFieldOptions_Disposition Input
		)
		{
			return Input.Subject;
		}

		protected override IAsyncEnumerable<CustomFieldOptions_Disposition>
		GetValuesAsync()
		{
			// Valid because the cache enumerates asynchronously over disposition options.
			return Cache;
		}
	}
}
