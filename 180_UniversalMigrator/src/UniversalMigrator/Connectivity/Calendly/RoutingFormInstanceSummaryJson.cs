using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Calendly;

/// <summary>
/// The <c>RoutingFormInstanceSummaryJson</c> record represents the class that stores
///  calendly's routing form instance summary.
/// </summary>
public record RoutingFormInstanceSummaryJson :
	System.Text.Json.JsonRecord<long>
{
	/// <summary>
	///  Gets the routing form id.
	/// </summary>
	public long RoutingFormId { get; init; }

	/// <summary>
	///  Gets a value indicating whether it is booked routing form.
	/// </summary>
	public bool Booked { get; init; }

	/// <summary>
	///  Gets the result type.
	/// </summary>
	public string? Result_Type { get; init; }

	/// <summary>
	///  Gets the result value.
	/// </summary>
	public string? Result_Value { get; init; }

	/// <summary>
	///  Gets the UTM parameters.
	/// </summary>
	/// <seealso cref="RoutingFormInstanceSummaryJsonUtmParameters"/>
	public RoutingFormInstanceSummaryJsonUtmParameters? Utm_Parameters { get; init; }

	/// <summary>
	///  Gets the questions and answers.
	/// </summary>
	/// <seealso cref="RoutingFormInstanceSummaryJsonQuestions"/>
	public ImmutableArray<RoutingFormInstanceSummaryJsonQuestions>? Questions_And_Answers { get; init; }

	/// <summary>
	///  Gets the created at timestamp.
	/// </summary>
	public System.DateTimeOffset Created_At { get; init; }


	/// <summary>
	///  Gets debugger display handler.
	/// </summary>
	/// <param name="Builder">
	///  The display builder.
	/// </param>
	/// <returns>
	///  The <see cref="System.DisplayBuilder"/> instance updated with current object.
	/// </returns>
	public override System.DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base .GetDebuggerDisplayBuilder(Builder)
			.Status.AddExpression(Booked, _ => $"Booked: {_}");
}
