/*
 * Action that ends the process with exit code 0 when invoked.
 */
using System.Collections.Immutable;

namespace UpdateFramework.CommandLine;

public record ExitProcessCommandLineAction: CommandLineAction
{
	public ExitProcessCommandLineAction()
	{
	}
	protected ExitProcessCommandLineAction(ExitProcessCommandLineAction original)
		: base(original)
	{
	}

	public override ImmutableList<CommandLineResult> Invoke(ImmutableList<CommandLineResult> args)
	{
		// Environment.Exit terminates the process here, so callers never receive the returned
		// list.
		Environment.Exit(0); // indicates success
		return args; // argument result remain unchanged
	}
}
