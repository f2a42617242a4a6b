/*
 * Turns the tag and custom-field settings held on this model into option objects from the Agents
 * namespace. Three options pair an on/off flag with a text string and a regex string, which
 * MatchOption.FromStrings combines into the option's Value. Every other method copies one include
 * flag into an option's Include. Each call builds a new option object, passes it through
 * DisabledIsNull and returns whatever that gives back. The result is held in a nullable local, so
 * a caller should allow for null.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Wpf;

#region namespaces

using global::System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.Text;

#endregion namespaces

public partial class MigrationDataModel
{
	/// <summary>
	/// Flag for the contact-category detection option. It shares its name with the option type: C#
	/// resolves the name after new to the type, while Enabled =
	/// Detect_MatterClient_When_ContactHasCategory reads this bool.
	/// </summary>
	public bool Detect_MatterClient_When_ContactHasCategory { get; set; }

	/// <summary>
	/// Text half of the detection pattern. It goes to MatchOption.FromStrings together with the
	/// regex string, and it is null until something assigns it.
	/// </summary>
	public string Detect_MatterClient_When_ContactHasCategory_Text { get; set; }

	/// <summary>
	/// Declared nullable, unlike the regex strings of the two include options below, so FromStrings
	/// may receive null here.
	/// </summary>
	public string? Detect_MatterClient_When_ContactHasCategory_Regex { get; set; }

	/// <summary>
	/// Snapshots the three detection settings at call time: Enabled takes the flag, and Value takes
	/// what FromStrings builds from the current text and regex. The value returned is the one from
	/// DisabledIsNull, stored in a nullable local, so it may be null even though the return type is
	/// not marked nullable.
	/// </summary>
	public Detect_MatterClient_When_ContactHasCategory IDetect_MatterClient_When_ContactHasCategory()
	{
		Detect_MatterClient_When_ContactHasCategory? result = new Detect_MatterClient_When_ContactHasCategory
		{
			Enabled = Detect_MatterClient_When_ContactHasCategory,
			Value = MatchOption.FromStrings(Detect_MatterClient_When_ContactHasCategory_Text, Detect_MatterClient_When_ContactHasCategory_Regex),
		}.DisabledIsNull();

		return result;
	}

	/// <summary>
	/// Flag for the unmapped-entity name option, written out as get and set but still a plain
	/// auto-property.
	/// </summary>
	public bool Include_UnmappedEntity_Name
	{
		get;
		set;
	}

	/// <summary>
	/// Text half of the unmapped-entity pattern. It has no initializer, so it is null until set,
	/// despite its non-nullable type.
	/// </summary>
	public string Include_UnmappedEntity_Name_Text { get; set; }

	/// <summary>
	/// Regex half of the unmapped-entity pattern, also null until set.
	/// </summary>
	public string Include_UnmappedEntity_Name_Regex { get; set; }

	/// <summary>
	/// Same shape as the detection method: the flag becomes Enabled, FromStrings turns the text and
	/// regex into Value, and the object passes through DisabledIsNull before it is returned.
	/// </summary>
	public Include_UnmappedEntity_Name IInclude_UnmappedEntity_Name()
	{
		Include_UnmappedEntity_Name? result = new Include_UnmappedEntity_Name
		{
			Enabled = Include_UnmappedEntity_Name,
			Value = MatchOption.FromStrings(Include_UnmappedEntity_Name_Text, Include_UnmappedEntity_Name_Regex),
		}.DisabledIsNull();

		return result;
	}

	/// <summary>
	/// Flag for the custom object definition name option, a plain auto-property.
	/// </summary>
	public bool Include_CustomObjectDefinition_Name
	{
		get;
		set;
	}

	/// <summary>
	/// Text half of the custom object definition pattern, null until set.
	/// </summary>
	public string Include_CustomObjectDefinition_Name_Text { get; set; }

	public string Include_CustomObjectDefinition_Name_Regex { get; set; }

	/// <summary>
	/// Builds the custom object definition option from its flag, text and regex in the same way as
	/// the two methods above.
	/// </summary>
	public Include_CustomObjectDefinition_Name IInclude_CustomObjectDefinition_Name()
	{
		Include_CustomObjectDefinition_Name? result = new Include_CustomObjectDefinition_Name
		{
			Enabled = Include_CustomObjectDefinition_Name,
			Value = MatchOption.FromStrings(Include_CustomObjectDefinition_Name_Text, Include_CustomObjectDefinition_Name_Regex),
		}.DisabledIsNull();

		return result;
	}

	/// <summary>
	/// From here on, each method sets only Include and takes it from the model member that has the
	/// same name as the option type; no match text is involved.
	/// </summary>
	public Include_Tag IInclude_Tag()
	{
		Include_Tag? result = new Include_Tag
		{
			Include = Include_Tag,
		}.DisabledIsNull();

		return result;
	}

	/// <summary>
	/// Tag option scoped to contacts.
	/// </summary>
	public Include_TagRelatedContact IInclude_TagRelatedContact()
	{
		Include_TagRelatedContact? result = new Include_TagRelatedContact
		{
			Include = Include_TagRelatedContact,
		}.DisabledIsNull();

		return result;
	}

	/// <summary>
	/// Tag option scoped to matters.
	/// </summary>
	public Include_TagRelatedMatter IInclude_TagRelatedMatter()
	{
		Include_TagRelatedMatter? result = new Include_TagRelatedMatter
		{
			Include = Include_TagRelatedMatter,
		}.DisabledIsNull();

		return result;
	}

	/// <summary>
	/// Tag option scoped to document files.
	/// </summary>
	public Include_TagRelatedDocumentFile IInclude_TagRelatedDocumentFile()
	{
		Include_TagRelatedDocumentFile? result = new Include_TagRelatedDocumentFile
		{
			Include = Include_TagRelatedDocumentFile,
		}.DisabledIsNull();

		return result;
	}

	/// <summary>
	/// Tag option scoped to document folders.
	/// </summary>
	public Include_TagRelatedDocumentFolder IInclude_TagRelatedDocumentFolder()
	{
		Include_TagRelatedDocumentFolder? result = new Include_TagRelatedDocumentFolder
		{
			Include = Include_TagRelatedDocumentFolder,
		}.DisabledIsNull();

		return result;
	}

	/// <summary>
	/// Tag option scoped to AR invoices, the last of the tag group.
	/// </summary>
	public Include_TagRelatedArInvoice IInclude_TagRelatedArInvoice()
	{
		Include_TagRelatedArInvoice? result = new Include_TagRelatedArInvoice
		{
			Include = Include_TagRelatedArInvoice,
		}.DisabledIsNull();

		return result;
	}

	/// <summary>
	/// Start of the contact custom-field group: category, participating definitions, definitions,
	/// presets and values. The matter group and the matter-participating-contact group below repeat
	/// the same five kinds.
	/// </summary>
	public Include_ContactCustomFieldCategory IInclude_ContactCustomFieldCategory()
	{
		Include_ContactCustomFieldCategory? result = new Include_ContactCustomFieldCategory
		{
			Include = Include_ContactCustomFieldCategory,
		}.DisabledIsNull();

		return result;
	}

	public Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition IInclude_ContactCustomFieldCategoryParticipatingCustomFieldDefinition()
	{
		Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition? result = new Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition
		{
			Include = Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition,
		}.DisabledIsNull();

		return result;
	}

	public Include_ContactCustomFieldDefinition IInclude_ContactCustomFieldDefinition()
	{
		Include_ContactCustomFieldDefinition? result = new Include_ContactCustomFieldDefinition
		{
			Include = Include_ContactCustomFieldDefinition,
		}.DisabledIsNull();

		return result;
	}

	public Include_ContactCustomFieldPreset IInclude_ContactCustomFieldPreset()
	{
		Include_ContactCustomFieldPreset? result = new Include_ContactCustomFieldPreset
		{
			Include = Include_ContactCustomFieldPreset,
		}.DisabledIsNull();

		return result;
	}

	public Include_ContactCustomFieldValue IInclude_ContactCustomFieldValue()
	{
		Include_ContactCustomFieldValue? result = new Include_ContactCustomFieldValue
		{
			Include = Include_ContactCustomFieldValue,
		}.DisabledIsNull();

		return result;
	}

	/// <summary>
	/// Start of the matter custom-field group, with the same five kinds as the contact group.
	/// </summary>
	public Include_MatterCustomFieldCategory IInclude_MatterCustomFieldCategory()
	{
		Include_MatterCustomFieldCategory? result = new Include_MatterCustomFieldCategory
		{
			Include = Include_MatterCustomFieldCategory,
		}.DisabledIsNull();

		return result;
	}

	public Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition IInclude_MatterCustomFieldCategoryParticipatingCustomFieldDefinition()
	{
		Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition? result = new Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition
		{
			Include = Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition,
		}.DisabledIsNull();

		return result;
	}

	public Include_MatterCustomFieldDefinition IInclude_MatterCustomFieldDefinition()
	{
		Include_MatterCustomFieldDefinition? result = new Include_MatterCustomFieldDefinition
		{
			Include = Include_MatterCustomFieldDefinition,
		}.DisabledIsNull();

		return result;
	}

	public Include_MatterCustomFieldPreset IInclude_MatterCustomFieldPreset()
	{
		Include_MatterCustomFieldPreset? result = new Include_MatterCustomFieldPreset
		{
			Include = Include_MatterCustomFieldPreset,
		}.DisabledIsNull();

		return result;
	}

	public Include_MatterCustomFieldValue IInclude_MatterCustomFieldValue()
	{
		Include_MatterCustomFieldValue? result = new Include_MatterCustomFieldValue
		{
			Include = Include_MatterCustomFieldValue,
		}.DisabledIsNull();

		return result;
	}

	/// <summary>
	/// Start of the group for contacts that take part in a matter, again category, participating
	/// definitions, definitions, presets and values.
	/// </summary>
	public Include_MatterParticipatingContactCustomFieldCategory IInclude_MatterParticipatingContactCustomFieldCategory()
	{
		Include_MatterParticipatingContactCustomFieldCategory? result = new Include_MatterParticipatingContactCustomFieldCategory
		{
			Include = Include_MatterParticipatingContactCustomFieldCategory,
		}.DisabledIsNull();

		return result;
	}

	public Include_MatterParticipatingContactCustomFieldCategoryParticipatingCustomFieldDefinition IInclude_MatterParticipatingContactCustomFieldCategoryParticipatingCustomFieldDefinition()
	{
		Include_MatterParticipatingContactCustomFieldCategoryParticipatingCustomFieldDefinition? result = new Include_MatterParticipatingContactCustomFieldCategoryParticipatingCustomFieldDefinition
		{
			Include = Include_MatterParticipatingContactCustomFieldCategoryParticipatingCustomFieldDefinition,
		}.DisabledIsNull();

		return result;
	}

	public Include_MatterParticipatingContactCustomFieldDefinition IInclude_MatterParticipatingContactCustomFieldDefinition()
	{
		Include_MatterParticipatingContactCustomFieldDefinition? result = new Include_MatterParticipatingContactCustomFieldDefinition
		{
			Include = Include_MatterParticipatingContactCustomFieldDefinition,
		}.DisabledIsNull();

		return result;
	}

	public Include_MatterParticipatingContactCustomFieldPreset IInclude_MatterParticipatingContactCustomFieldPreset()
	{
		Include_MatterParticipatingContactCustomFieldPreset? result = new Include_MatterParticipatingContactCustomFieldPreset
		{
			Include = Include_MatterParticipatingContactCustomFieldPreset,
		}.DisabledIsNull();

		return result;
	}

	public Include_MatterParticipatingContactCustomFieldValue IInclude_MatterParticipatingContactCustomFieldValue()
	{
		Include_MatterParticipatingContactCustomFieldValue? result = new Include_MatterParticipatingContactCustomFieldValue
		{
			Include = Include_MatterParticipatingContactCustomFieldValue,
		}.DisabledIsNull();

		return result;
	}

	/// <summary>
	/// Time activity gets only a category option here, unlike the five-kind contact and matter
	/// groups.
	/// </summary>
	public Include_TimeActivityCustomFieldCategory IInclude_TimeActivityCustomFieldCategory()
	{
		Include_TimeActivityCustomFieldCategory? result = new Include_TimeActivityCustomFieldCategory
		{
			Include = Include_TimeActivityCustomFieldCategory,
		}.DisabledIsNull();

		return result;
	}
}
