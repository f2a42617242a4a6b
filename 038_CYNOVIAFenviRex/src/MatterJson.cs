/*
 * Describes one matter as read from JSON: a long key, matter foreign keys, name, priority, status,
 * reference, timestamps, and a few true/false flags. It also builds the debugger text by taking
 * the base display and adding the name, the status and the deleted flag.
 */
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex
{
	[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
	public record MatterJson : JsonBase<long,MatterForeignKeysJson>
	{
		public string                 Name                 { get; init; }
		public long                   Priority             { get; init; }
		public MatterStatus           Status               { get; init; }
		public string                 Reference            { get; init; }
		public DateTimeOffset?        StatusTimestamp      { get; init; }
#pragma warning disable SA1118 // Parameter should not span multiple lines
		/// <summary>
		/// The three flags use BoolJsonConverter_TF, so they are not read as plain JSON booleans.
		/// </summary>
		[JsonConverter(typeof(BoolJsonConverter_TF))] public bool IsBillableOverride { get; init; }
#pragma warning restore SA1118 // Parameter should not span multiple lines
		[JsonConverter(typeof(BoolJsonConverter_TF))] public bool IsDeleted         { get; init; }
		public string DeletedBy { get; init; }
#pragma warning disable SA1118 // Parameter should not span multiple lines
		[JsonConverter(typeof(BoolJsonConverter_TF))] public bool IsFavorite        { get; init; }
#pragma warning restore SA1118 // Parameter should not span multiple lines
		public MatterBillingStatus?  OverrideBillingStatus  { get; init; }
		public DateTimeOffset?       LastAccessTimestamp    { get; init; }

		/// <summary>
		/// Chained onto the base display: the name goes in the data part, and the status and
		/// IsDeleted go in the status part.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
														.Data.Add(Name)
														.Status.Add(Status)
														.Status.IsDeleted(IsDeleted);
	}
}
