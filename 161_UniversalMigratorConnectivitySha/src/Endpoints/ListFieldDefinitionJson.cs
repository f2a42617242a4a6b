/*
 * Holds one field definition from a list fields JSON response as an immutable record that
 * System.Text.Json fills through init-only properties. The first group of properties are plain
 * bools and longs, so a key missing from the JSON leaves false or 0. The later type-specific group
 * is nullable, so a missing key stays null and can be told apart from an explicit value. The only
 * behavior is the debugger display override, which extends the base record's builder with the
 * field's static name and title.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Sharepoint.Endpoints
{
	/// <summary>
	/// JSON record describing a list field definition as returned by the list fields endpoint
	/// </summary>
	#region JSON Serialization Class
	public record ListFieldDefinitionJson : IdRecord<string>
	{
		/// <summary>
		/// The dotted OData metadata keys cannot be C# identifiers, so JsonPropertyName maps them
		/// onto these names. The other properties depend on the serializer matching JSON keys to
		/// their own names.
		/// </summary>
		[JsonPropertyName("odata.type")]
		public string? odatatype { get; init; }

		[JsonPropertyName("odata.id")]
		public string? odataid { get; init; }

		[JsonPropertyName("odata.editLink")]
		public string? odataeditLink { get; init; }

		public bool AutoIndexed { get; init; }

		public bool CanBeDeleted { get; init; }

		public string? ClientSideComponentId { get; init; }

		/// <summary>
		/// Properties typed object accept whatever JSON shape arrives, and System.Text.Json stores
		/// such values as JsonElement. Callers must check the element kind, such as string, number
		/// or null, before reading one.
		/// </summary>
		public object? ClientSideComponentProperties { get; init; }

		public object? ClientValidationFormula { get; init; }

		public object? ClientValidationMessage { get; init; }

		public object? CustomFormatter  { get; init; }

		public object? DefaultFormula { get; init; }

		public object? DefaultValue { get; init; }

		public string? Description { get; init; }

		public string? Direction  { get; init; }

		public bool EnforceUniqueValues { get; init; }

		public string? EntityPropertyName { get; init; }

		public bool Filterable { get; init; }

		public bool FromBaseType { get; init; }

		public string? Group { get; init; }

		public bool Hidden { get; init; }

		public bool Indexed { get; init; }

		public long IndexStatus { get; init; }

		public string? InternalName { get; init; }

		public bool IsModern { get; init; }

		public string? JSLink { get; init; }

		public bool PinnedToFiltersPane { get; init; }

		public bool ReadOnlyField { get; init; }

		public bool Required { get; init; }

		public string? SchemaXml { get; init; }

		public string? Scope { get; init; }

		public bool Sealed { get; init; }

		public long ShowInFiltersPane { get; init; }

		public bool Sortable { get; init; }

		public string? StaticName { get; init; }

		public string? Title { get; init; }

		/// <summary>
		/// A long rather than an enum, so any numeric kind in the JSON deserializes without
		/// failing; TypeAsString carries the same kind as text.
		/// </summary>
		public long FieldTypeKind { get; init; }

		public string? TypeAsString { get; init; }

		public string? TypeDisplayName { get; init; }

		public string? TypeShortDescription { get; init; }

		public object? ValidationFormula { get; init; }

		public object? ValidationMessage { get; init; }

		/// <summary>
		/// From here on every property is nullable. For a field whose JSON omits AllowHyperlink,
		/// the value stays null instead of false, so "key absent" and "explicitly off" remain
		/// distinguishable.
		/// </summary>
		public bool? AllowHyperlink { get; init; }

		public bool? AppendOnly { get; init; }

		public bool? IsLongHyperlink { get; init; }

		public long? NumberOfLines { get; init; }

		public bool? RestrictedMode { get; init; }

		public bool? RichText { get; init; }

		public bool? UnlimitedLengthInDocumentLibrary { get; init; }

		public bool? WikiLinking { get; init; }

		public long? MaxLength  { get; init; }

		public long? DisplayFormat { get; init; }

		public bool? AllowMultipleValues { get; init; }

		/// <summary>
		/// A nullable ImmutableArray is null when the key is absent. When the key is present, each
		/// element is typed object, so items arrive as JsonElement values rather than strings.
		/// </summary>
		public ImmutableArray<object>? DependentLookupInternalNames  { get; init; }

		public bool? IsDependentLookup { get; init; }

		public bool? IsRelationship { get; init; }

		public string? LookupField { get; init; }

		public string? LookupList { get; init; }

		public string? LookupWebId { get; init; }

		public object? PrimaryFieldId { get; init; }

		public long? RelationshipDeleteBehavior { get; init; }

		public bool? AllowDisplay { get; init; }

		public bool? Presence { get; init; }

		public long? SelectionGroup { get; init; }

		public long? SelectionMode { get; init; }

		public object? UserDisplayOptions  { get; init; }

		public bool? CommaSeparator { get; init; }

		public object? CustomUnitName { get; init; }

		public bool? CustomUnitOnRight { get; init; }

		/// <summary>
		/// Doubles, unlike the long-typed settings elsewhere, keep fractional bounds such as 0.5 or
		/// -1.25 without rounding.
		/// </summary>
		public double? MaximumValue { get; init; }

		public double? MinimumValue  { get; init; }

		public bool? ShowAsPercentage { get; init; }

		public object? Unit { get; init; }

		public string? AnchorId { get; init; }

		public bool? CreateValuesInEditForm { get; init; }

		public bool? IsAnchorValid { get; init; }

		public bool? IsDocTagsEnabled { get; init; }

		public bool? IsEnhancedImageTaggingEnabled { get; init; }

		public bool? IsKeyword { get; init; }

		public bool? IsPathRendered { get; init; }

		public bool? IsTermSetValid { get; init; }

		public bool? Open { get; init; }

		public string? SspId { get; init; }

		public object? TargetTemplate { get; init; }

		public string? TermSetId { get; init; }

		public string? TextField { get; init; }

		public bool? UserCreated { get; init; }

		public bool? EnableLookup { get; init; }

		public long? DateTimeCalendarType { get; init; }

		public object? DateFormat { get; init; }

		public long? FriendlyDisplayFormat { get; init; }

		public object? TimeFormat { get; init; }

		/// <summary>
		/// Runs the base builder first so its output leads, then adds StaticName as data and Title
		/// as postfix. Either may be null when the JSON lacked it; how null appears is left to
		/// DisplayBuilder.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(StaticName)
				.Postfix.Add(Title);
		}
	}
	#endregion
}
