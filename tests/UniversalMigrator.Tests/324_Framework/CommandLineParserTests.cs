/*
 * Tests two command-line parsers. The first reads a parent process id only from its own switch and
 * gives 0 when the switch is absent or other arguments are present. The second maps an entry-point
 * switch to an enum member, ignoring case, with one default for an absent switch and another for a
 * value that names no member.
 */
using Framework.CommandLine;

namespace UniversalMigrator.Tests.Framework;

public class CommandLineParserTests
{
	/// <summary>
	/// Fallback and Unknown are the two defaults handed to the parser; Wizard is never chosen here.
	/// </summary>
	public enum EntryPoint
	{
		Wizard,
		Console,
		Fallback,
		Unknown,
	}

	[Theory]
	[InlineData(new[] { "--ParentProcessId=42" }, 42)]
	[InlineData(new string[0], 0)]
	[InlineData(new[] { "--Other=7", "extra" }, 0)]
	public void ParentProcessId_ReadFromItsSwitchOnly(string[] Input, int Expected) =>
		Assert.Equal(Expected, ParentProcessCommandLineArgumentSetParser.StaticParse(Input).ParentProcessId);

	[Theory]
	[InlineData(new[] { "--EntryPoint=console" }, EntryPoint.Console)]
	[InlineData(new[] { "--Other=Console" }, EntryPoint.Fallback)]
	[InlineData(new[] { "--EntryPoint=Nothing" }, EntryPoint.Unknown)]
	public void EntryPoint_GivenAbsentOrNotAMember(string[] Input, EntryPoint Expected) =>
		Assert.Equal(Expected, ProgramEntryPointArgumentSetParsers.Parse<EntryPoint>(Input, EntryPoint.Fallback, EntryPoint.Unknown).EntryPoint);
}
