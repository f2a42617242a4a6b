/*
 * Names a host to connect to; the debugger display shows Name as data and HostName as a postfix.
 */
namespace UniversalMigrator.Connectivity.Egnyte;

public record Shard
	: DisplayRecord
{
	public string Name {
		get;
		init;
	} = string.Empty;

	public string HostName {
		get;
		init;
	} = string.Empty;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base
		.GetDebuggerDisplayBuilder(Builder)
		.Data
		.Add(Name)
		.Postfix
		.Add(HostName);
	}
}
