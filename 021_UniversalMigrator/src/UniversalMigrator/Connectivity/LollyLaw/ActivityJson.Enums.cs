/*
 * Enumerations for an activity's kind, subtype and status. Attributed members are written to and
 * read from JSON as the given lowercase or snake_case strings, and Unknown, listed first as zero,
 * is each enum's default value.
 */
using System.Text.Json.Serialization ;
using System.Net.Http ;
using System.Net.Http.Json ;
using System.Text.Json ;
using System.Collections.Immutable ;

namespace UniversalMigrator.Connectivity.LollyLaw ;

public enum ActivityJsonType1
{
	Unknown,
	[JsonStringEnumMemberName(@"time")] Time,
	[JsonStringEnumMemberName(@"event")] Event,
	[JsonStringEnumMemberName(@"expense")] Expense,
}

public enum ActivityJsonType2
{
	Unknown,
	[JsonStringEnumMemberName(@"fixed_fee")] FixedFee,
	[JsonStringEnumMemberName(@"applied_credit")] Applied_Credit,
}

public enum ActivityJsonStatus
{
	Unknown,
	Billed,
	Open,
	Close,
}
