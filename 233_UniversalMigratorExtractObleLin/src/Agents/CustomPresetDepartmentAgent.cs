/*
 * Converts each legacy department preset into custom field preset packets. It emits one frame for
 * each enabled target among contact, matter and user presets. Each frame takes its id and its
 * department definition id from that target's table.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ObleLin.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ObleLin.Agents;

internal class CustomPresetDepartmentAgent : Agent<CustomPresetDepartment, Include_Any>
{
	public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }
	public required Include_UserCustomFieldPreset Include_UserCustomFieldPreset { protected get; init; }
	public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomPresetDepartment Input, QueryExtractorInputContext InputContext)
	{
		// The array order sets the output order: contact, then matter, then user. With all three
		// enabled, one department yields three frames; with none enabled, it yields nothing.
		foreach (var (HasFlag, Table) in new[]
				{
					(Include_ContactCustomFieldPreset.IsEnabled(false), MigrationDbContextTables.ContactPacket),
					(Include_MatterCustomFieldPreset.IsEnabled(false), MigrationDbContextTables.MatterPacket),
					(Include_UserCustomFieldPreset.IsEnabled(false), MigrationDbContextTables.UserPacket)
				})
		{
			if (HasFlag)
			{
				var Id = this.GetCustomPresetDepartmentId(Table, Input.Id);

				// The department agent is the only one of these three to carry a created time,
				// shifted into the target time zone.
				yield return new Frame<CustomFieldPresetPacket>
				{
					Original = new()
					{
						Id = Id,
						ReferenceCode = Input.ReferenceCode,
						Description = Input.Description,

						CustomFieldDefinition =
							{
								Id = this.GetCustomDefinitionId(Table, CustomFieldDefinitionPacketNames.Department)
							},

						Created =
							{
								At = Input.Created_At.WithTimeZone(TargetTimeZone.Value)
							}
					}
				}.Create();
			}
		}
	}
}
