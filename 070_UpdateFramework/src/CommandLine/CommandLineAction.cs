/*
 * Base record for command line results that can be run: Invoke takes the current result list and
 * returns the list that processing continues with.
 */
using System.Collections.Immutable;

namespace UpdateFramework.CommandLine;

public abstract record CommandLineAction: CommandLineResult
{
	protected CommandLineAction()
	{
	}
	/// <summary>
	/// Declaring this copy constructor replaces the one the compiler generates, so a new property
	/// must be copied here or with-expressions lose it.
	/// </summary>
	protected CommandLineAction(CommandLineAction original)
		: base(original)
	{
		Enabled = original.Enabled;
	}

	public abstract ImmutableList<CommandLineResult> Invoke(
		ImmutableList<CommandLineResult> args);

	public ImmutableList<CommandLineResult> Invoke()
		=> Invoke([]);

	public bool Enabled { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=>	base.GetDebuggerDisplayBuilder(Builder)
			.Status.IsEnabled(Enabled);
}
