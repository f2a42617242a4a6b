/*
 * Turns each legacy Language record into at most one custom field preset frame, and only when the
 * contact custom field preset option is enabled.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.JalmeVan.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Agents {
	internal class LanguageAgent: Agent<Language, Include_Any> {
	
		public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
	
		protected override async IAsyncEnumerable<object> ConvertItemAsync(Language Input, QueryExtractorInputContext InputContext) {

			string Id = GetLanguageId(Input.Id);
			
			//Contact Custom Field
			if (this.Include_ContactCustomFieldPreset.IsEnabled()) {
				string CustomFieldDefinitionId = GetCustomField_LanguageId();

				// The frame pairs the mapped fields with the raw legacy content, serialized to
				// text.
				Storage.Frame<Storage.CustomFieldPresetPacket> Frame = new() {
					Original = {
						Id = Id,
						Subject = Input.Subject,
						CustomFieldDefinition = {
							Id = CustomFieldDefinitionId
						}
					},

					Source = {
						Content = SerializeToString(Input.Raw_Content)
					},
				};

				// If CreateIfValid returns null, nothing is yielded for this language.
				if (Frame.CreateIfValid() is { } CustomFieldPresetFrame)
					yield return CustomFieldPresetFrame;
			}			
		}

	}
}
