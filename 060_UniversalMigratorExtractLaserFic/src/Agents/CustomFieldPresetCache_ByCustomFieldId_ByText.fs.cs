/*
 * Indexes presets from CustomFieldPresetCache by definition id and upper-cased text, so lookups
 * ignore letter case.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Extract.LaserFiche;
using UniversalMigrator.Extract.LaserFiche.Legacy;


namespace UniversalMigrator.Extract.LaserFiche.Agents
{
	internal class CustomFieldPresetCache_ByCustomFieldId_ByText : AsyncLookup<(long CustomFieldDefinitionId, string Value), CustomFieldPreset, CustomFieldPreset>.FromQuery<CustomFieldPresetCache>
	{
		protected override (long CustomFieldDefinitionId, string Value) GetId(CustomFieldPreset Input)
		{
			// Invariant upper-casing makes keys independent of the current culture, so the stored
			// key and the probe key in GetValue agree.
			return (Input.CustomFieldDefinitionId, Input.Value.ToUpperInvariant());
		}

		public IEnumerable<CustomFieldPreset>? GetValue(long CustomFieldDefinitionId, string Text)
		{
			// The probe text is trimmed, then upper-cased, so (7, " net 30 ") looks up (7, "NET
			// 30"). Several presets may share a key, and the result may be null.
			return ByIds.TryGetValue((CustomFieldDefinitionId, Text.TrimSafe().ToUpperInvariant()));
		}
	}
}
