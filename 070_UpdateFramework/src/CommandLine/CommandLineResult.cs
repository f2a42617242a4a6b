/*
 * Common base record for the command line results and actions.
 */
namespace UpdateFramework.CommandLine;

public abstract record CommandLineResult: DisplayRecord
{
	protected CommandLineResult()
	{
	}
	protected CommandLineResult(CommandLineResult original)
		: base(original)
	{
	}
}
