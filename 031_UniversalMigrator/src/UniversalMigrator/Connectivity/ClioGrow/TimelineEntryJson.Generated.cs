/*
 * The non-generic base carries the Parent slug and the converter attribute, and the generic
 * subtype carries a typed payload that GetObj exposes untyped.
 */
#nullable restore
namespace UniversalMigrator.Connectivity.ClioGrow
{
	[System.Text.Json.Serialization.JsonConverter(typeof(TimelineEntryJsonConverter))]
	public record TimelineEntryJson
		: JsonBase
	{
		/// <summary>
		/// Returns null on the base; the generic subtype overrides it to hand back Obj.
		/// </summary>
		public virtual object? GetObj() => default;

		public SlugJson? Parent
		{
			get; init;
		}
	} //end TimelineEntryJson

	public record TimelineEntryJson<TJson>
		: TimelineEntryJson
		, System.IEquatable<TimelineEntryJson<TJson>?>
	{
		public TJson Obj
		{
			get; init;
		}

		public override object? GetObj() => Obj;
	} //end TimelineEntryJson<TJson>
} //end UniversalMigrator.Connectivity.ClioGrow
