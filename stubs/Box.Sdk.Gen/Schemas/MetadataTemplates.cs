// Stands in for Box.Sdk.Gen.Schemas MetadataTemplate, MetadataTemplates and the template field types
// (Box.Sdk.Gen, not served): the fields of a metadata template that the tree reads.
using System.Text.Json.Serialization;

namespace Box.Sdk.Gen.Schemas;

public class MetadataTemplate
{
	[JsonPropertyName("id")]
	public string Id { get; set; } = string.Empty;

	[JsonPropertyName("templateKey")]
	public string? TemplateKey { get; set; }

	[JsonPropertyName("displayName")]
	public string? DisplayName { get; set; }

	[JsonPropertyName("hidden")]
	public bool? Hidden { get; set; }

	[JsonPropertyName("fields")]
	public IReadOnlyList<MetadataTemplateFieldsField>? Fields { get; set; }
}

public class MetadataTemplateFieldsField
{
	[JsonPropertyName("id")]
	public string? Id { get; set; }

	[JsonPropertyName("type")]
	public StringEnum<MetadataTemplateFieldsTypeField>? Type { get; set; }

	[JsonPropertyName("key")]
	public string? Key { get; set; }

	[JsonPropertyName("displayName")]
	public string? DisplayName { get; set; }

	[JsonPropertyName("description")]
	public string? Description { get; set; }

	[JsonPropertyName("hidden")]
	public bool? Hidden { get; set; }

	[JsonPropertyName("options")]
	public IReadOnlyList<MetadataTemplateFieldsOptionsField>? Options { get; set; }

	/// <summary>
	/// The namespace of a taxonomy field's taxonomy.
	/// </summary>
	[JsonPropertyName("namespace")]
	public string? NamespaceParam { get; set; }

	[JsonPropertyName("taxonomyId")]
	public string? TaxonomyId { get; set; }

	[JsonPropertyName("optionsRules")]
	public MetadataTemplateFieldsOptionsRulesField? OptionsRules { get; set; }
}

public enum MetadataTemplateFieldsTypeField
{
	String,
	Float,
	Date,
	Enum,
	[JsonStringEnumMemberName("multiSelect")]
	Multiselect,
	[JsonStringEnumMemberName("integer")]
	Int,
	Taxonomy,
}

public class MetadataTemplateFieldsOptionsField
{
	[JsonPropertyName("id")]
	public string? Id { get; set; }

	[JsonPropertyName("key")]
	public string? Key { get; set; }
}

public class MetadataTemplateFieldsOptionsRulesField
{
	[JsonPropertyName("multiSelect")]
	public bool? MultiSelect { get; set; }
}

/// <summary>
/// One page of templates; NextMarker is null on the last.
/// </summary>
public class MetadataTemplates
{
	[JsonPropertyName("entries")]
	public IReadOnlyList<MetadataTemplate>? Entries { get; set; }

	[JsonPropertyName("next_marker")]
	public string? NextMarker { get; set; }
}
