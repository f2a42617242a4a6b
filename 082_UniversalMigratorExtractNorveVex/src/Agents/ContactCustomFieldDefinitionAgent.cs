/*
 * Builds the contact custom-field schema for the migration: a fixed catalog of contact
 * custom-field definitions, followed by two gender presets, each wrapped in a frame and streamed
 * out by GetItemsAsync. Definition rows take their display label from the injected picklist-item
 * and text-label caches where one is found, and otherwise from a cleaned form of the field name.
 * Each preset points at the Gender definition by recomputing that definition's aggregate id, so
 * both sides must keep building it from the same table and name. Two include switches gate the
 * definition half and the preset half separately, and ConvertItemAsync passes each yielded item
 * through unchanged.
 */
using System.Collections.Frozen;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.NorveVex.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.NorveVex.Agents;

/// <summary>
/// Output items are typed as object so that definition frames and preset frames can share one
/// stream.
/// </summary>
class ContactCustomFieldDefinitionAgent : Agent<object, Include_Any>
{
	/// <summary>
	/// Gates the definition half of GetItemsAsync; it is checked once at the start of each
	/// enumeration.
	/// </summary>
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
	/// <summary>
	/// Gates the preset half of GetItemsAsync, separately from the definition switch.
	/// </summary>
	public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
	/// <summary>
	/// Its ById map is read for picklist ids 1 through 5; when a lookup yields null, the label is
	/// null and the row falls back to its name.
	/// </summary>
	public required CustomPicklistItemCache CustomPicklistItems { protected get; init; }
	public required CustomPicklistLabelCache CustomPicklistLabels { protected get; init; }
	/// <summary>
	/// Only the first entry of SafeValues is read; its Labels map supplies labels for text fields 1
	/// through 15, and any later entries are ignored.
	/// </summary>
	public required CustomTextLabelCache CustomTextLabels { protected get; init; }

	/// <summary>
	/// Identity step: each input is yielded exactly once, unchanged, and the input context is not
	/// consulted.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
	{
		yield return Input;
	}

	/// <summary>
	/// Definitions are emitted first, then presets, and each frame is yielded as soon as it is
	/// built, so a consumer that stops early receives only a prefix in table order.
	/// </summary>
	protected override async IAsyncEnumerable<object> GetItemsAsync([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token)
	{
		if (Include_ContactCustomFieldDefinition.IsEnabled())
		{
			// Both maps are read once before the loop, so every row in one enumeration sees the
			// same cache contents; TextLabelsById is null when SafeValues has no first entry.
			var (PicklistById, TextLabelsById) = (
					CustomPicklistItems.ById,
					CustomTextLabels.SafeValues.FirstOrDefault()?.Labels
				);

			// Each row is (host table, field name, label, kind): the element named Type holds the
			// display label and the one named PackageName holds the kind. There are three groups:
			// five picklist fields named by GetCustomPicklistId and labelled from the picklist
			// cache, fifteen text fields labelled by id from the text-label map, and fixed contact
			// fields that all carry the same literal label. Picklist fields and Gender,
			// Marriage_Status, Ethnicity, EyeColor and HairColor use the preset-packet table name
			// as their kind instead of a CustomFieldDefinitionPacketKind value. Row order is emit
			// order.
			foreach (var (HostTableName, Name, Type, PackageName) in new[]
			{
				(MigrationDbContextTables.ContactPacket, GetCustomPicklistId(1L), PicklistById.TryGetValue(1L)?.Subject, MigrationDbContextTables.CustomFieldPresetPacket),
				(MigrationDbContextTables.ContactPacket, GetCustomPicklistId(2L), PicklistById.TryGetValue(2L)?.Subject, MigrationDbContextTables.CustomFieldPresetPacket),
				(MigrationDbContextTables.ContactPacket, GetCustomPicklistId(3L), PicklistById.TryGetValue(3L)?.Subject, MigrationDbContextTables.CustomFieldPresetPacket),
				(MigrationDbContextTables.ContactPacket, GetCustomPicklistId(4L), PicklistById.TryGetValue(4L)?.Subject, MigrationDbContextTables.CustomFieldPresetPacket),
				(MigrationDbContextTables.ContactPacket, GetCustomPicklistId(5L), PicklistById.TryGetValue(5L)?.Subject, MigrationDbContextTables.CustomFieldPresetPacket),

				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Custom_String1, TextLabelsById.TryGetValue(1L), CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Custom_String2, TextLabelsById.TryGetValue(2L), CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Custom_String3, TextLabelsById.TryGetValue(3L), CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Custom_String4, TextLabelsById.TryGetValue(4L), CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Custom_String5, TextLabelsById.TryGetValue(5L), CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Custom_String6, TextLabelsById.TryGetValue(6L), CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Custom_String7, TextLabelsById.TryGetValue(7L), CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Custom_String8, TextLabelsById.TryGetValue(8L), CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Custom_String9, TextLabelsById.TryGetValue(9L), CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Custom_String10, TextLabelsById.TryGetValue(10L), CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Custom_String11, TextLabelsById.TryGetValue(11L), CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Custom_String12, TextLabelsById.TryGetValue(12L), CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Custom_String13, TextLabelsById.TryGetValue(13L), CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Custom_String14, TextLabelsById.TryGetValue(14L), CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Custom_String15, TextLabelsById.TryGetValue(15L), CustomFieldDefinitionPacketKind.TextLine),

				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Custom_Text, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.TextArea),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Name_Maiden, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Name_Nickname, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Name_DoingBusinessAs, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Pronouns, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Passport_Number, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Passport_Country, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Passport_Issue_Date, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.Date),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Passport_Expire_Date, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.Date),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender, "Description Product Paralegal Search", MigrationDbContextTables.CustomFieldPresetPacket),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Nationality, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.AlienRegistrationNumber, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Arrival_City, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Arrival_Region, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Arrival_Date, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.Date),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_City, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Region, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Country, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.Date),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Marriage_Status, "Description Product Paralegal Search", MigrationDbContextTables.CustomFieldPresetPacket),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Ethnicity, "Description Product Paralegal Search", MigrationDbContextTables.CustomFieldPresetPacket),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.EyeColor, "Description Product Paralegal Search", MigrationDbContextTables.CustomFieldPresetPacket),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.HairColor, "Description Product Paralegal Search", MigrationDbContextTables.CustomFieldPresetPacket),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Race_IsWhite, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.CheckBox),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Race_IsAsian, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.CheckBox),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Race_IsBlack, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.CheckBox),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Race_IsIndian, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.CheckBox),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Race_IsHawaiian, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.CheckBox),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Height, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.Integer),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Weight, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.Integer),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Code, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_TaxNumber, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Business_Type, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Naics_Number, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Year_Established, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Employees_Total, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Employees_USA, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Income_Gross, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.TextLine),
				(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Income_Net, "Description Product Paralegal Search", CustomFieldDefinitionPacketKind.TextLine),
			})
			{
				// The fourth tuple element goes into Kind as it stands; no mapping is applied.
				var Kinds = PackageName;
				{
					// Id is derived only from host table and field name, so two rows with the same
					// pair would get the same Id. For Subject, blank entries are filtered out of
					// the label and GetName(Name) before Coalesce picks from what remains. For
					// example, Custom_String3 with no entry for 3 in the text-label map gets its
					// cleaned name as subject, while every fixed row's literal label is non-blank
					// and so is what reaches Coalesce first. Parent carries only the host table as
					// its type; no parent id is set here.
					Frame<CustomFieldDefinitionPacket> Item = new Frame<CustomFieldDefinitionPacket>()
					{
						Original =
						{
							Id = Frame.AggregateId(HostTableName, Name),
							Kind = Kinds,
							Subject = new[] { Type, GetName(Name) }.WhereIsNotBlank().Coalesce()!,
							Parent =
							{
								Type = HostTableName
							},
						},
					}
						.Create();

					// Yielded one at a time, so nothing is buffered between rows.
					yield return Item;
				}
			}
		}

		// This runs whether or not the definition half ran, so presets can be emitted without
		// their definition in the same run.
		if (Include_ContactCustomFieldPreset.IsEnabled())
		{
			// Uses the same AggregateId call and arguments as the Gender row in the definition
			// table, so each preset's CustomFieldDefinition.Id matches that definition's Id
			// without any lookup; changing the table or name on one side alone breaks the link.
			var CatalogReference = Frame.AggregateId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender);

			// Only these two values get presets, in this order; no other ContactGender value
			// produces one here.
			foreach (var Gender in new[] { ContactGender.Male, ContactGender.Female })
			{
				{
					// Id comes from GetGenderId for each value, and Subject is the interpolated
					// text of the gender value.
					Frame<CustomFieldPresetPacket> Item = new Frame<CustomFieldPresetPacket>()
					{
						Original =
						{
							Id = GetGenderId(Gender),
							Subject = $"{Gender}",
							CustomFieldDefinition =
							{
								Id = CatalogReference,
							}
						},
					}
						.Create();

					// As in the definition loop, each preset is yielded as soon as it is created.
					yield return Item;
				}
			}
		}
	}

	/// <summary>
	/// Cleans a field name for use as a fallback subject: Coalesce is applied to the input, then
	/// every ";;" becomes ";" in a single left-to-right pass. The pass does not repeat, so "a;;;b"
	/// becomes "a;;b" and "a;;;;b" also becomes "a;;b". The case-insensitive comparison has no
	/// effect on semicolons.
	/// </summary>
	protected static string? GetName(string Input)
	{
		return Input
			.Coalesce()
			.Replace(";;", ";", StringComparison.InvariantCultureIgnoreCase)
			;
	}
}
