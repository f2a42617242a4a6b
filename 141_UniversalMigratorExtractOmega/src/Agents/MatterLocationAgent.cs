/*
 * Maps each legacy MatterLocation to a custom field preset packet, which is emitted only when the
 * preset Include flag is enabled.
 */
using System.IO;
using System.IO.Compression;
using UniversalMigrator;
using UniversalMigrator.Extract.Omega.Legacy;
using System.Reflection.PortableExecutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.Omega.Agents;

class MatterLocationAgent : Agent< MatterLocation, Include_Any >
{
	public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(MatterLocation Input, QueryExtractorInputContext InputContext)
	{
		// The preset id is derived from the location id, while the definition id below comes from
		// a call that takes no arguments, so it does not depend on the input record.
		string id = GetCustomFieldPresetMatterLocationValueId( Input.Id );

		if(FlagOptions.IsEnabled(Include_MatterCustomFieldPreset, false))
		{
			yield return new Frame< CustomFieldPresetPacket >
			{
				Original =
				{
					Id = id,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
					CustomFieldDefinition =
					{
						Id = GetCustomFieldPresetMatterLocationId(),
					}
				}
			}.Create();
		}
	}
}
