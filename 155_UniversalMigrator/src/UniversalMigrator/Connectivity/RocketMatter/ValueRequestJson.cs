namespace UniversalMigrator.Connectivity.RocketMatter;

/// <summary>
/// Body that carries one value, e.g. the contact id whose custom fields are asked for.
/// </summary>
public record ValueRequestJson<TValue>(TValue Value) : DisplayRecord
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Value);
}
