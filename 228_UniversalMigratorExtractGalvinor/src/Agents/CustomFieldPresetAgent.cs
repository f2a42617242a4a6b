/*
 * Turns legacy productivity codes into custom field preset frames. GetItemsAsync narrows the code
 * cache to productivity-class codes, and ConvertItemAsync maps each code's type to a matter or
 * contact packet plus a customizable column. That mapping applies only when the loaded
 * configuration reports the matching field as not default. A preset is yielded only when one of
 * the two include settings accepts the chosen parent packet, and it links to a definition id built
 * from that parent and column.
 */
using UniversalMigrator.Agents;
using Code = UniversalMigrator.Extract.Galvinor.Legacy.Code;

namespace UniversalMigrator.Extract.Galvinor.Agents;

internal class CustomFieldPresetAgent
	: Agent<Code, Include_Any>
{
	public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
	public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

	public required UniversalMigrator.Extract.Galvinor.Legacy.CodeCache Codes { protected get; init; }
	public required UniversalMigrator.Extract.Galvinor.Legacy.CustomFieldDefinitionCache_Default Configs { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		Code Input,
		QueryExtractorInputContext InputContext)
	{
		string Id = GetCodeId(Input.Id);

		var Config = Configs.Value;
		// With no configuration value, no code yields anything.
		if (Config is not null)
		{
			string ContactPacket = Storage.MigrationDbContextTables.ContactPacket;
			string MatterPacket = Storage.MigrationDbContextTables.MatterPacket;

			// Matter code types are checked before contact types, and the first match wins. A code
			// type whose field is still default, or any other type, falls to (false, null, null),
			// so Parent and Column are never read unless IsFound is true.
			var (IsFound, Parent, Column) =
				Input.CodeType == Legacy.CodeType.BillingAttorney && !Legacy.ConfigurationExtensions.IsBillingAttyDefault(Config) ? (true, MatterPacket, Legacy.CustomizableFields.BillingAtty.Column) :
				Input.CodeType == Legacy.CodeType.ResponsibleAttorney && !Legacy.ConfigurationExtensions.IsRespAttyDefault(Config) ? (true, MatterPacket, Legacy.CustomizableFields.RespAtty.Column) :
				Input.CodeType == Legacy.CodeType.MatterType && !Legacy.ConfigurationExtensions.IsMatterTypeDefault(Config) ? (true, MatterPacket, Legacy.CustomizableFields.MatterType.Column) :
				Input.CodeType == Legacy.CodeType.MatterGroup && !Legacy.ConfigurationExtensions.IsMatterGroupDefault(Config) ? (true, MatterPacket, Legacy.CustomizableFields.MatterGroup.Column) :
				// Contact.
				Input.CodeType == Legacy.CodeType.OriginatingAttorney && !Legacy.ConfigurationExtensions.IsOrigAttyDefault(Config) ? (true, ContactPacket, Legacy.CustomizableFields.OrigAtty.Column) :
				Input.CodeType == Legacy.CodeType.ClientType && !Legacy.ConfigurationExtensions.IsClientTypeDefault(Config) ? (true, ContactPacket, Legacy.CustomizableFields.ClientType.Column) :
				Input.CodeType == Legacy.CodeType.ClientGroup && !Legacy.ConfigurationExtensions.IsClientGroupDefault(Config) ? (true, ContactPacket, Legacy.CustomizableFields.ClientGroup.Column) :
				Input.CodeType == Legacy.CodeType.Department && !Legacy.ConfigurationExtensions.IsDepartmentDefault(Config) ? (true, ContactPacket, Legacy.CustomizableFields.Department.Column) :
				Input.CodeType == Legacy.CodeType.Location && !Legacy.ConfigurationExtensions.IsLocationDefault(Config) ? (true, ContactPacket, Legacy.CustomizableFields.Location.Column) :
				(false, null!, null!);

			// Because && binds tighter than ||, this means IsFound and either include accepting
			// Parent. Either include can therefore admit either packet kind.
			if (IsFound && Include_ContactCustomFieldPreset.Includes_Parent(Parent) ||
				IsFound && Include_MatterCustomFieldPreset.Includes_Parent(Parent))
			{
				string CustomFieldDefinitionId = GetCustomFieldDefinitionId(Parent, Column);
				// Distinct drops a repeated description, so "Tax" and "Tax" leave just one "Tax"
				// before joining.
				string Description = new[] { Input.Description_1, Input.Description_2 }.WhereIsNotBlank().Distinct().JoinDash();

				yield return Storage.FrameExtensions.Create(new Storage.Frame<Storage.CustomFieldPresetPacket>()
				{
					Original = { Id = Id, ReferenceCode = Input.ReferenceCode, Description = Description, CustomFieldDefinition = { Id = CustomFieldDefinitionId } }
				});
			}
		}
	}

	protected override IAsyncEnumerable<Code> GetItemsAsync(
		CancellationToken Token)
	{
		// Codes of any other class never reach ConvertItemAsync.
		return
			Codes.
			Where(x => x.CodeClass == Legacy.CodeClass.Productivity);
	}
}
