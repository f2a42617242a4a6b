/*
 * Deserialization shapes for custom-field definitions returned by the API. Contact definitions
 * arrive only as a page, and matter definitions as a single item or a page. Every one carries
 * CustomFieldDefinitionJson. Each response record overrides the inherited Data property and fixes
 * its JSON key with JsonPropertyName. Definitions nest their select-list presets.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.RocketMatter;


public record ContactCustomFieldDefinitionListResponseJson : PageResponseJson<CustomFieldDefinitionJson>
{
	/// <summary>
	/// The array is nullable, so a page that lacks this key leaves Data null rather than empty.
	/// </summary>
	[JsonPropertyName("ContactGlobalFields")]
	public override ImmutableArray<CustomFieldDefinitionJson>? Data { init; get; }
}


public record MatterCustomFieldDefinitionItemResponseJson : ItemResponseJson<CustomFieldDefinitionJson>
{
	[JsonPropertyName("MatterGlobalField")]
	public override CustomFieldDefinitionJson Data { init; get; }
}


public record MatterCustomFieldDefinitionListResponseJson : PageResponseJson<CustomFieldDefinitionJson>
{
	[JsonPropertyName("MatterGlobalFields")]
	public override ImmutableArray<CustomFieldDefinitionJson>? Data { init; get; }
}


public record CustomFieldDefinitionJson : GuidJsonBase
{
	public string                           Name              { init; get; }
	public CustomFieldDefinitionType        Type              { init; get; }
	public long                             Position          { init; get; }

	public bool                             IsEnabled         { init; get; }
	public bool                             IsDefault         { init; get; }
	public string                           Description       { init; get; }

	public DateTime                         DateCreated       { init; get; }
	public DateTime                         DateModified      { init; get; }
	/// <summary>
	/// IsDeleted is the only property here with a setter instead of init, so it can change after
	/// deserialization.
	/// </summary>
	public bool                             IsDeleted         { set; get; }

	public ImmutableList<CustomFieldPresetJson> SelectListOptions { init; get; }


	/// <summary>
	/// Appends to the base builder's output the field type, the name, and the enabled and deleted
	/// status flags, in that order.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Type     .Add(Type)
			.Data     .Add(Name)
			.Status   .IsEnabled(IsEnabled)
			.Status   .IsDeleted(IsDeleted);
}


public record CustomFieldPresetJson : DisplayRecord
{
	public string           Id        { init; get; }
	public string           FieldId   { init; get; }

	public bool             IsDeleted { init; get; }

	public string           OptionText{ init; get; }
	public long             Position  { init; get; }


	/// <summary>
	/// Only OptionText is added to the base display; Id, FieldId and Position are left out.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data     .Add(OptionText);
}
