/*
 * Defines a shard as a name with a host name, and keeps two fixed shard instances whose names are
 * taken from the matching Customer entries.
 */
#nullable enable

namespace UniversalMigrator.Connectivity.LeanLaw;

public record Shard : DisplayRecord
{
	public string Name		{ get; init; } = "";
	public string HostName	{ get; init; } = "";


	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(HostName);
}



public static class Shards
{
	/// <summary>
	/// None sets no HostName, so its host name stays the empty default.
	/// </summary>
	public static Shard None	{ get; } = new()
										   {
											   Name = Customer.None.Name
										   };
	public static Shard NA		{ get; } = new()
										   {
											   Name		= Customer.NA.Name,
											   HostName	= "na.ixnetro.net"
										   };
}
