using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Calendly;

/// <summary>
/// The <c>RoutingFormInstanceSummaryJsonQuestions</c> record represents the class that stores
///  calendly's routing form instance summary questions.
/// </summary>
public record RoutingFormInstanceSummaryJsonQuestions :
	System.Text.Json.JsonRecord
{
	/// <summary>
	///  Gets the question UUID.
	/// </summary>
	public string? Uuid { get; init; }

	/// <summary>
	///  Gets the question.
	/// </summary>
	public string? Question { get; init; }

	/// <summary>
	///  Gets the answers.
	/// </summary>
	public ImmutableArray<string>? Answers { get; init; }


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
		base .GetDebuggerDisplayBuilder(Builder).Data.Add(Question);
}
