/*
 * Turns each defendant JSON item from the Cache query into packets that tie a contact to a contact
 * category, plus per-field custom values on that contact. Two independent include flags gate the
 * two kinds of output, so an item can yield zero, one, three or four frames. The participant and
 * the custom values share the mapped defendant id and the ContactPacket parent type, which keeps
 * their ids and parents consistent.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePeer.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeer.Agents;

/// <summary>
/// Expected to emit: <see cref="PacketBase" /> | <see cref="FileAttachmentPosition" />
/// Should not emit: <see cref="QueryReferenceRecord" />
/// Expected relationships: Reads from nowhere
/// </summary>
internal class DefendantAgent : Agent<DefendantJson, Include_Any>
{
	/// <inheritdoc cref="Include_ContactCategoryParticipatingContact" />
	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

	/// <inheritdoc cref="Include_ContactCustomFieldValue" />
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

	/// <inheritdoc cref="DefendantApiQuery" />
	public required DefendantApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(DefendantJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		{
			var DefendantId = Input.Id;
			// Null when any link in the relationship chain is missing; it is still passed to
			// GetContactId below.
			var ContactId = Input.Relationships?.Contact?.Data?.Id;
			// One table name serves as the participant type, the custom-value parent type and the
			// prefix of each custom field definition id.
			var ParentType = MigrationDbContextTables.ContactPacket;
			
			// Computed once and reused, both as the participant packet's Id and as the base of
			// every custom field value id.
			var Reverse_relationships_ContactCategoryParticipatingContact = GetDefendantId(DefendantId);
			
			if (Include_ContactCategoryParticipatingContact.IsEnabled())
			{
				// The contact category comes from the defendant type relationship, so the
				// defendant's role becomes the category the contact participates in.
				yield return new Frame<ContactCategoryParticipatingEntityPacket>
				{
					Original =
					{
						Id = Reverse_relationships_ContactCategoryParticipatingContact,
						ContactCategory =
						{
							Id = GetDefendantTypeId(Input.Relationships?.Defendant_Type?.Data?.Id)
						},
						Participant =
						{
							Type = ParentType,
							Id = GetContactId(ContactId)
						}
					},
					Source =
					{
						Content = Serialize(Input),
						View_Url = GetViewUrl(Input)
					}
				}.WithMeta(Input).Create();
			}

			if (Include_ContactCustomFieldValue.IsEnabled())
			{
				// Each tuple pairs a field definition name with its value; DoB is first converted
				// by CustomFieldValuePacket.StringValue, and null values become empty strings
				// below.
				var Values = new[]
				{
					(CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.Attributes?.DoB)),
					(CustomFieldDefinitionPacketNames.Gender, Input.Attributes?.Gender),
					(CustomFieldDefinitionPacketNames.RegisteredAgent_Name, Input.Attributes?.Registered_Agent),
				};
				
				// Always three iterations, one per tuple, whatever the values hold.
				foreach (var (FieldName, Value) in Values)
				{
					// Unlike the participant frame, these frames carry no Source or WithMeta and
					// are finished with CreateIfValid instead of Create. Each value id combines
					// the defendant id with the field name, while the definition id combines
					// ParentType with the field name, so every defendant points at the same three
					// definitions.
					yield return new Frame<CustomFieldValuePacket>
					{
						Original =
						{
							Id = Frame.AggregateId(Reverse_relationships_ContactCategoryParticipatingContact, FieldName),
							Value = Value ?? "",
							Parent = PolymorphicIds.From(GetContactId(ContactId), ParentType),
							CustomFieldDefinition =
							{
								Id = Frame.AggregateId(ParentType, FieldName)
							}
						}
					}.CreateIfValid();
				}
			}
		}
	}

	/// <summary>
	/// Items are enumerated straight from the injected query object.
	/// </summary>
	protected override IAsyncEnumerable<DefendantJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
