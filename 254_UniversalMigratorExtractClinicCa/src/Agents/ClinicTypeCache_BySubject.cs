/*
 * Feeds the clinic type options of a ClinicTypeCache into AsyncLookup, keyed by each entry's
 * Subject string rather than the cache's own key.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Extract.ClinicCases.Legacy;

namespace UniversalMigrator.Extract.ClinicCases.Agents
{
	internal class ClinicTypeCache_BySubject
		: AsyncLookup<string, CustomFieldOptions_ClinicType>
	{
		/// <summary>
		/// Required and init-only, so it must be given when the object is created.
		/// </summary>
		public required ClinicTypeCache Cache
		{
			protected get;
			init;
		}

		protected override string
		GetId(
			CustomFieldOptions_ClinicType Input
		)
		{
			return Input.Subject;
		}

		protected override IAsyncEnumerable<CustomFieldOptions_ClinicType>
		GetValuesAsync()
		{
			return Cache;
		}
	}
}
