using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.IManageWork;

/// <summary>
/// Represents a skip/take query filter used for offset style pagination.
/// </summary>
public record SkipFilter : DisplayRecord
{
	/// <summary>
	/// Gets the <see cref="Skip"/> property
	/// <para>
	/// Gets the skip offset.
	/// </para>
	/// </summary>
	public required long Skip { get; init; }

	/// <summary>
	/// Gets the <see cref="Take"/> property
	/// <para>
	/// Gets the take limit.
	/// </para>
	/// </summary>
	public required long Take { get; init; }

	/// <summary>
	/// Offset pagination pair: Skip items are passed over and at most Take are returned.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(Skip).Postfix.AddExpression(Take);
	}
}
