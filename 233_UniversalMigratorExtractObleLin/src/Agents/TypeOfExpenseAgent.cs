/*
 * Converts each legacy expense type into up to two packets: a preset for the contact custom field
 * and an expense activity template. Each packet is gated by its own include option. Both take
 * their status from IsActive, so inactive types are still migrated but marked Deleted.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ObleLin.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ObleLin.Agents;

internal class TypeOfExpenseAgent : Agent<TypeOfExpense, Include_Any>
{
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

	public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }

	//	AGENT CONVERTER
	//

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TypeOfExpense Input, QueryExtractorInputContext InputContext)
    {
        // The contact table keys both the preset id and its custom field definition, so the preset
        // attaches to the contact field given by Custom_Contact_Toe.
        var ContactType = MigrationDbContextTables.ContactPacket;
        var TypeOfExpenseId = GetTypeOfExpenseId(Input.Id);

        if (Include_ContactCustomFieldPreset.IsEnabled(false))
        {
            PacketStatus PacketStatus = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted;
            // The preset id is built from the contact table plus the legacy id, so it is separate
            // from TypeOfExpenseId.
            var Toes_Contact_PresetId = GetCustomPresetToeId(ContactType, Input.Id);

            var _CustomFieldPreset = new CustomFieldPresetPacket()
            {
                Status = PacketStatus,
                Id = Toes_Contact_PresetId,
                ReferenceCode = Input.ReferenceCode,
                Description = Input.Description,
                CustomFieldDefinition = { Id = GetCustomDefinitionId(ContactType, Custom_Contact_Toe) },
            }.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).Create();

            yield return _CustomFieldPreset;
        }

        if (Include_ExpenseActivityTemplate.IsEnabled(false))
        {
			// Unlike the preset, the template is wrapped in a Frame that carries the whole source
			// record, serialized to a string, alongside the Original packet.
			var _ExpenseActivityTemplate = new Frame<ExpenseActivityTemplatePacket>()
			{
                Original =
                {
                    Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted,
                    Id = TypeOfExpenseId,
                    ReferenceCode = Input.ReferenceCode,
                    Description = Input.Description,
                },
                Source =
                {
                    Content = SerializeToString(Input),
                },
            }.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).Create();

            yield return _ExpenseActivityTemplate;
        }
	}
}
