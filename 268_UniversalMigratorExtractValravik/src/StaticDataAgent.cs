/*
 * Builds a fixed set of custom field definition packets rather than querying a source.
 * GetItemsAsync yields matter and contact definitions, each group only when its include flag is
 * enabled. ConvertItemAsync then passes each item through unchanged. Matter definitions get an id
 * aggregated from table type and name, while contact definitions use the name alone.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Valravik.Objects;
using UniversalMigrator.Storage;
using String = System.String;

namespace UniversalMigrator.Extract.Valravik.Agents;

internal class StaticDataAgent : Agent<object, Include_Any>
{
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

	/// <summary>
	/// The frames are already built in GetItemsAsync, so conversion just re-yields the same object.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
	{
		yield return Input;
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
	{
		// The two flag checks are independent, so a run yields two, five, seven or no definitions
		// depending on which includes are enabled.
		if (FlagOptions.IsEnabled(Include_MatterCustomFieldDefinition))
		{
			(String Type, String Name, String Kind)[] Items =
			[
				(MigrationDbContextTables.MatterPacket, ValravikStructures.TextLine_1, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.MatterPacket, ValravikStructures.TextLine_2, CustomFieldDefinitionPacketKind.TextLine),
			];

			foreach ((String Type, String Name, String Kind) in Items)
			{
				// The id joins the parent table type and field name through Frame.AggregateId, and
				// the field name also becomes the subject.
				Frame<CustomFieldDefinitionPacket> Output = new Frame<CustomFieldDefinitionPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(Type, Name),
						Kind = Kind,
						Subject = Name,
						Parent =
						{
							Type = Type
						}
					}
				}
				.Create();

				yield return Output;
			}
		}

		// Contact fields cover dates and text lines, with the kind taken from each tuple rather
		// than fixed for the group.
		if (FlagOptions.IsEnabled(Include_ContactCustomFieldDefinition))
		{
			(String Type, String Name, String Kind)[] Items =
			[
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.Date),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Death_Date, CustomFieldDefinitionPacketKind.Date),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_IdentificationNumber, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender, CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber, CustomFieldDefinitionPacketKind.TextLine),
			];

			foreach ((String Type, String Name, String Kind) in Items)
			{
				// Unlike the matter block, the id here is the bare field name, so it does not
				// carry the table type.
				Frame<CustomFieldDefinitionPacket> Output = new Frame<CustomFieldDefinitionPacket>()
				{
					Original =
					{
						Id = Name,
						Kind = Kind,
						Subject = Name,
						Parent =
						{
							Type = Type
						}
					}
				}
				.Create();

				yield return Output;
			}
		}
	}
}
