/*
 * Defines named command line options whose values travel as JSON text. ToArgs turns a value into a
 * name/value pair, and Parse reads the value back from a raw argument array, both through the
 * shared serializer configuration.
 */
using System.Text.Json;
using System.ComponentModel.Design.Serialization;

namespace UpdateFramework.CommandLine;

public abstract class CommandLineArgument
{
	public string Name { get; protected set; } = "";

	protected CommandLineArgument()
	{
	}
}

public static class CommandLineArguments
{
	public static InvokedByCommandLineArgument InvokedBy { get; }
		= new();
}

public abstract class CommandLineArgument<T> : CommandLineArgument
{
	public string Serialize(T Value)
		=> ConfiguredJsonSerializers.Configuration.Serialize(Value);

	public virtual T Deserialize(string Value)
		=> ConfiguredJsonSerializers.Configuration.Deserialize<T>(Value)!;

	public string ArgName => ArgPrefix + Name;
	public string ArgPrefix { get; protected set; } = "--";

	public List<string> ToArgs(T Value)
		=> [ArgName, Serialize(Value)];

	public virtual T Parse(string[] Args)
	{
		T Result = default!;

		// The last occurrence wins, and Result stays default when the name is missing or is the
		// final element. For example, ["--InvokedBy"] alone yields null.
		var ArgsNameIndex = Array.LastIndexOf(Args, ArgName);

		if (ArgsNameIndex >= 0)
		{
			var ArgsValueIndex = ArgsNameIndex + 1;

			if (ArgsValueIndex < Args.Length)
			{
				var ArgsValue = Args[ArgsValueIndex];

				Result = Deserialize(ArgsValue);
			}
		}

		return Result;
	}
}
