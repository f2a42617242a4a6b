/*
 * Combines several parsers into one Mono.Options set and turns arguments into an immutable result
 * list. Each parser reports results through a callback that appends to a shared list while
 * parsing. Arguments that no option consumed are added last as one UnknownCommandLineResults
 * entry.
 */
using System.Collections.Immutable;
using System.Linq;
using Mono.Options;
using UpdateFramework.Data;

namespace UpdateFramework.CommandLine;

/// <summary>
/// Interprets <see cref="CommandLineAction"/>s from command line arguments.
/// </summary>
public abstract class CommandLineParser
{
	public abstract OptionSet CreateOptionSet(OptionSet ParentOptionSet, Action<CommandLineResult> OutputResult);
}

public static class CommandLineParsers
{
	public static UpdateFramework.CommandLine.WriteConfigurationCommandLineParser WriteConfiguration(PackageJson Package)
		=> WriteConfiguration(ConfigurationJson.From(new PackageJson[] { Package }));

	public static UpdateFramework.CommandLine.WriteConfigurationCommandLineParser WriteConfiguration(ConfigurationJson Config)
		=> new WriteConfigurationCommandLineParser(Config);

	public static ShowHelpCommandLineParser ShowHelp()
		=> new ShowHelpCommandLineParser(Console.Error);

	public static InvokedByCommandLineParser InvokedBy()
		=> new();

	public static OptionSet CreateOptionSet(this List<CommandLineParser> Handlers, List<CommandLineResult> ResultContainer)
	{
		var Result = new OptionSet();

		foreach (var Handler in Handlers)
		{
			// Each handler sees the combined set built so far, and its results go straight into
			// ResultContainer.
			var ChildOptionSet = Handler.CreateOptionSet(Result, ResultContainer.Add);

			Result.Add([.. ChildOptionSet]);
		}

		return Result;
	}

	public static ImmutableList<CommandLineResult> Parse(this List<CommandLineParser> Handlers, string[] args)
	{
		var Results = new List<CommandLineResult>();

		var Result	= Handlers.CreateOptionSet(Results)
						.Parse(args)
						.ToImmutableList();

		// Only added when arguments were left over, so a fully understood command line yields only
		// the handlers' results.
		if (Result.Count > 0)
		{
			Results.Add(new UnknownCommandLineResults{Value = Result});
		}

		return Results.ToImmutableList();
	}
}
