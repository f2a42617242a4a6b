/*
 * Describes one matter detail entry as read from or written to JSON with System.Text.Json. Each
 * init-only property maps to the JSON key in its JsonPropertyName, and JsonPropertyOrder fixes the
 * order in which keys are written. The record inherits DisplayRecord and overrides its debugger
 * display hook so that the entry's id, name and descriptions show up. Instances cannot change
 * after construction, so a changed copy is made with 'with'.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Leap
{
	/// <summary>
	/// Records compare by value, but the ImmutableArray members compare by their underlying array
	/// reference, so entries with equal elements in separate arrays are not equal.
	/// </summary>
	public record MatterDetailEntryJson : DisplayRecord
	{
		/// <summary>
		/// Order values step by 10000, so a new property can slot between two neighbours without
		/// renumbering; keys are written from 1010000 upward, which matches the declaration order
		/// here.
		/// </summary>
		[PropertyIsRequired, JsonPropertyOrder(1010000), JsonPropertyName("__id")] public string __Id { get; init; } = "";
		[PropertyIsRequired, JsonPropertyOrder(1020000), JsonPropertyName("__firmID")] public string __FirmId { get; init; } = "";
		[PropertyIsRequired, JsonPropertyOrder(1030000), JsonPropertyName("__matterID")] public string __MatterId { get; init; } = "";
		[PropertyIsRequired, JsonPropertyOrder(1040000), JsonPropertyName("__inherited")] public string __Inherited { get; init; } = "";
		[PropertyIsRequired, JsonPropertyOrder(1050000), JsonPropertyName("__className")] public string __ClassName { get; init; } = "";
		/// <summary>
		/// Because these are long, a JSON number with a fraction or one outside the long range
		/// fails deserialization rather than being truncated.
		/// </summary>
		[PropertyIsRequired, JsonPropertyOrder(1060000), JsonPropertyName("__fileOrder")] public long __FileOrder { get; init; }
		/// <summary>
		/// Typed as object, so System.Text.Json fills it with a JsonElement holding whatever JSON
		/// shape arrives; with no initializer, it stays null when the key is absent.
		/// </summary>
		[PropertyIsRequired, JsonPropertyOrder(1070000), JsonPropertyName("reference")] public object Reference { get; init; }
		[PropertyIsRequired, JsonPropertyOrder(1080000), JsonPropertyName("__tableID")] public string __TableId { get; init; } = "";
		/// <summary>
		/// The Empty initializer matters because a default ImmutableArray throws when enumerated; a
		/// missing key still yields a usable zero-length array.
		/// </summary>
		[PropertyIsRequired, JsonPropertyOrder(1090000), JsonPropertyName("__classes")] public ImmutableArray<string> __Classes { get; init; } = ImmutableArray<string>.Empty;
		[PropertyIsRequired, JsonPropertyOrder(1100000), JsonPropertyName("__displayOrder")] public long __DisplayOrder { get; init; }
		[PropertyIsRequired, JsonPropertyOrder(1110000), JsonPropertyName("default")] public bool Default { get; init; }
		[PropertyIsRequired, JsonPropertyOrder(1120000), JsonPropertyName("cardPersonList")] public ImmutableArray<object> CardPersonList { get; init; } = ImmutableArray<object>.Empty;
		[PropertyIsRequired, JsonPropertyOrder(1130000), JsonPropertyName("__description")] public string __Description { get; init; } = "";
		/// <summary>
		/// Unlike the neighbouring strings, this one has no empty-string default, so it is null
		/// when the key is missing.
		/// </summary>
		[PropertyIsRequired, JsonPropertyOrder(1140000), JsonPropertyName("__matterCardID")] public string __MatterCardId { get; init; }
		[PropertyIsRequired, JsonPropertyOrder(1150000), JsonPropertyName("__relatedTables")] public ImmutableArray<object> __RelatedTables { get; init; } = ImmutableArray<object>.Empty;
		/// <summary>
		/// The lowercase member name does not affect the JSON, since JsonPropertyName sets the key.
		/// </summary>
		[PropertyIsRequired, JsonPropertyOrder(1160000), JsonPropertyName("detailType")] public int detailType { get; init; }
		[PropertyIsRequired, JsonPropertyOrder(1170000), JsonPropertyName("tableID")] public string TableId { get; init; } = "";
		[PropertyIsRequired, JsonPropertyOrder(1180000), JsonPropertyName("__name")] public string __Name { get; init; } = "";
		[PropertyIsRequired, JsonPropertyOrder(1190000), JsonPropertyName("_subsTableID")] public string SubsTableId { get; init; } = "";
		[PropertyIsRequired, JsonPropertyOrder(1200000), JsonPropertyName("_cardID")] public string CardId { get; init; } = "";
		[PropertyIsRequired, JsonPropertyOrder(1210000), JsonPropertyName("_cardShortName")] public string CardShortName { get; init; } = "";
		/// <summary>
		/// Each person is an IdReferenceJson typed to PersonJson, whereas PersonSchemas uses the
		/// non-generic form.
		/// </summary>
		[PropertyIsRequired, JsonPropertyOrder(1220000), JsonPropertyName("persons")] public ImmutableArray<IdReferenceJson<PersonJson>> persons { get; init; } = ImmutableArray<IdReferenceJson<PersonJson>>.Empty;
		[PropertyIsRequired, JsonPropertyOrder(1230000), JsonPropertyName("personSchemas")] public ImmutableArray<IdReferenceJson> PersonSchemas { get; init; } = ImmutableArray<IdReferenceJson>.Empty;
		[PropertyIsRequired, JsonPropertyOrder(1240000), JsonPropertyName("isDebtor")] public bool IsDebtor { get; init; }
		[PropertyIsRequired, JsonPropertyOrder(1250000), JsonPropertyName("isPersonCard")] public bool IsPersonCard { get; init; }
		[PropertyIsRequired, JsonPropertyOrder(1260000), JsonPropertyName("__relatedParentTableID")] public string __RelatedParentTableId { get; init; } = "";
		[PropertyIsRequired, JsonPropertyOrder(1270000), JsonPropertyName("layoutID")] public string LayoutId { get; init; } = "";
		[PropertyIsRequired, JsonPropertyOrder(1280000), JsonPropertyName("description")] public string Description { get; init; } = "";
		/// <summary>
		/// Nullable flags keep three states: null when the key is absent or the JSON value is null,
		/// otherwise true or false; the plain bool flags above read an absent key as false.
		/// </summary>
		[PropertyIsRequired, JsonPropertyOrder(1290000), JsonPropertyName("hiddenOnMatter")] public bool? HiddenOnMatter { get; init; }
		[PropertyIsRequired, JsonPropertyOrder(1300000), JsonPropertyName("basedOnCard")] public bool? BasedOnCard { get; init; }
		[PropertyIsRequired, JsonPropertyOrder(1310000), JsonPropertyName("singleton")] public bool? Singleton { get; init; }
		[PropertyIsRequired, JsonPropertyOrder(1320000), JsonPropertyName("isCard")] public bool? IsCard { get; init; }
		[PropertyIsRequired, JsonPropertyOrder(1330000), JsonPropertyName("unusedPersons")] public ImmutableArray<object> UnusedPersons { get; init; } = ImmutableArray<object>.Empty;
		[PropertyIsRequired, JsonPropertyOrder(1340000), JsonPropertyName("needsContentApp")] public bool? NeedsContentApp { get; init; }
		[PropertyIsRequired, JsonPropertyOrder(1350000), JsonPropertyName("fields")] public ImmutableArray<object> Fields { get; init; } = ImmutableArray<object>.Empty;
		[PropertyIsRequired, JsonPropertyOrder(1360000), JsonPropertyName("desc")] public string Desc { get; init; } = "";

		/// <summary>
		/// Runs the base builder first, then adds __Id as the identifying part, __Name as data, and
		/// Desc and Description together as one further data item.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(__Id)
			.Data.Add(__Name)
			.Data.Add([Desc, Description])
			;
	}
}
