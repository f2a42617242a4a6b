/*
 * Builds a time-activity command's content by starting from the base command's content and
 * chaining one AddCustom call for each of its seven Optional fields.
 */
using System.Dynamic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record TimeActivityCommand : ActivityCommand
{
	public Optional<string> Billing_Activity_Type_Id { get; init; }
	public Optional<decimal> Duration { get; init; }
	public Optional<long> Rate_Cents { get; init; }
	public Optional<long> Rate_Flat_Fee { get; init; }
	public Optional<bool> Show_Flat_Fee_Duration { get; init; }
	public Optional<DateTimeOffset> Started_At { get; init; }
	public Optional<DateTimeOffset> Completed_At { get; init; }

	/// <summary>
	/// The base content is built first, so these fields follow it; each $"{nameof(X)}" gives just
	/// the property name as text, such as "Duration".
	/// </summary>
	protected override ExpandoObject GetNextContent ()
	{
		return base.GetNextContent()
			.AddCustom(Billing_Activity_Type_Id, $"{nameof(Billing_Activity_Type_Id)}")
			.AddCustom(Duration, $"{nameof(Duration)}")
			.AddCustom(Rate_Cents, $"{nameof(Rate_Cents)}")
			.AddCustom(Rate_Flat_Fee, $"{nameof(Rate_Flat_Fee)}")
			.AddCustom(Show_Flat_Fee_Duration, $"{nameof(Show_Flat_Fee_Duration)}")
			.AddCustom(Started_At, $"{nameof(Started_At)}")
			.AddCustom(Completed_At, $"{nameof(Completed_At)}");
	}
}
