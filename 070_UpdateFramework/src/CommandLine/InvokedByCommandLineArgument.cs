/*
 * Argument passed as --InvokedBy whose JSON value describes a process. ThisProcess fills that
 * value with the current process id and executable path.
 */
using System;

namespace UpdateFramework.CommandLine;

public class InvokedByCommandLineArgument: CommandLineArgument<InvokedByJson>
{
	public InvokedByCommandLineArgument()
	{
		Name = "InvokedBy";
	}

	public virtual InvokedByJson ThisProcess()
		=> new()
		{
			ProcessId = Environment.ProcessId,
			FullPath = Environment.ProcessPath
		};
}
