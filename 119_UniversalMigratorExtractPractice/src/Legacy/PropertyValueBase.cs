/*
 * Holds the fields shared by property value records: the owning definition id, the raw Value
 * string, and one nullable slot per typed representation. Its display builder appends the five
 * typed slots, but not Value, in a fixed order.
 */
using System;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy
{
	internal abstract record PropertyValueBase : AuditRecord<long>
	{
		public required long PropertyId { get; init; }

		public required string? Value { get; init; }

		public required string? StringValue { get; init; }

		public required DateTime? DateTimeValue { get; init; }

		public required bool? BooleanValue { get; init; }

		public required decimal? DecimalValue { get; init; }

		public required long? LongValue { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(StringValue)
				.Data.Add(DateTimeValue)
				.Data.Add(BooleanValue)
				.Data.Add(DecimalValue)
				.Data.Add(LongValue);
		}
	}
}
