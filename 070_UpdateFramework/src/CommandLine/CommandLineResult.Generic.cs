/*
 * Command line result that carries a typed Value. Copies keep Value, and the debugger display
 * appends it to the base display.
 */
namespace UpdateFramework.CommandLine;

public abstract record CommandLineResult<T>: CommandLineResult
{
	protected CommandLineResult()
	{
	}
	protected CommandLineResult(CommandLineResult<T> original)
		: base(original)
	{
		Value = original.Value;
	}

	public T Value { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=>	base.GetDebuggerDisplayBuilder(Builder).Data.Add(Value);
}
