namespace UniversalMigrator.Connectivity.ClioGrow;

public static class DisplayBuilderStatusExtensions
{
	/// <summary>Adds the value to the <see cref="DisplayBuilder.Status"/> section when the condition holds.</summary>
	public static DisplayBuilder StatusIf(this DisplayBuilder This, bool Condition, object? Value) => This.Status.If(Condition).Add(Value);
}
