namespace UniversalMigrator.Connectivity.PracticePanther;

/// <summary>
/// Represents an Item record.
/// </summary>
public record ItemJson: JsonBase
{
	/// <summary>
	/// Item name.
	/// </summary>
	public string Name { get; init; }

	/// <summary>
	/// Account code.
	/// </summary>
	public string Code { get; init; }

	/// <summary>
	/// Item description.
	/// </summary>
	public string Description { get; init; }

	/// <summary>
	/// Item rate.
	/// </summary>
	public decimal? Rate { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Puts the name in the data part and the rate in the postfix, labelled by nameof so the
		// label follows a renamed property. Rate is nullable, so an item with no rate still gets a
		// summary from the expression call.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Name).Postfix.AddExpression(Rate, nameof(Rate));
	}
}
