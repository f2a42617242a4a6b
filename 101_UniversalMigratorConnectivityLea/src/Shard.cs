using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeapDesktop
{
  /// <summary>
  /// Holds one environment's set of host addresses for a shard. Key is shown in the debugger
  /// display.
  /// </summary>
  public record ShardEnviroment : DisplayRecord
  {
    public required string Key { get; init; }
    public required string Host_Accounting { get; init; }
    public required string Host_Documents { get; init; }
    public required string Host_Services { get; init; }
    public required string Host_Invoices { get; init; }
    public required string Host_Invoices_Options { get; init; }
    public required string Host_Reporting { get; init; }
    public required string Host_Reporting_Key { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
      return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Key);
    }
  }
  /// <summary>
  /// A server region with shared hosts and a separate set of hosts for each environment, keyed by
  /// environment name.
  /// </summary>
  public record Shard : DisplayRecord
  {
    public required string Name { get; init; }
    public required string Host_Login { get; init; }
    public required string Host_Design { get; init; }
    public required string Host_ConflictReport { get; init; }
    /// <summary>
    /// Must contain an entry under DefaultEnviromentKey, because GetEnvironment falls back to it.
    /// Without that entry a lookup for an unknown name throws KeyNotFoundException.
    /// </summary>
    public required ImmutableDictionary<string, ShardEnviroment> Environments { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
      return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);
    }
  }
  public static partial class ShardExtensions
  {
    /// <summary>
    /// The key under which each shard keeps its fallback environment, a copy of the first one.
    /// </summary>
    public const string DefaultEnviromentKey = "";

    /// <summary>
    /// Gets environment with the named passed in. If the named environment does not exist, then their 
    /// is default environment value given back.
    /// </summary>
    /// <param name="This">Shard where data query is going to be executed.</param>
    /// <param name="Env">String Containing the name of environment to run.</param>
    /// <returns>ShardEnviroment object containing endpoint for the shard selected.</returns>
    public static ShardEnviroment GetEnvironment(this Shard This, string Env)
    {
      // A missing name or an entry stored as null both fall back to the default environment. A
      // null Env throws ArgumentNullException from the dictionary.
      return This.Environments.TryGetValue(Env, out var Value) == true && Value is not null ? Value : This.Environments[DefaultEnviromentKey];
    }
  }

}
