/*
 * Records which of the seven custom value slots the custom-field agent should emit, keyed by slot
 * number, and whether the agent runs at all.
 */
using System.Collections.Immutable;
using UniversalMigrator.Extract.Csv.Agents;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal record CustomFieldValueAgentOptions : AgentOptions
{
	public ImmutableDictionary<int, bool> EnabledColumns
	{
		get;
		init;
	} = ImmutableDictionary<int, bool>.Empty;

	/// <summary>
	/// With this constructor EnabledColumns stays empty, so the agent converts no values.
	/// </summary>
	public CustomFieldValueAgentOptions() {}
	
	public CustomFieldValueAgentOptions(MigrationEngineOptions Options) : this()
	{
		EnabledColumns = new (int Index, bool Enabled)[]
		                 {
			                 ( 1, Options.Include_CustomValue1 ),
			                 ( 2, Options.Include_CustomValue2 ),
			                 ( 3, Options.Include_CustomValue3 ),
			                 ( 4, Options.Include_CustomValue4 ),
			                 ( 5, Options.Include_CustomValue5 ),
			                 ( 6, Options.Include_CustomValue6 ),
			                 ( 7, Options.Include_CustomValue7 ),
		                 }.ToImmutableDictionary();
		                 
		// The agent is enabled when at least one slot is included. For example, if only
		// Include_CustomValue3 is set, slot 3 maps to true and the rest map to false, so Enabled
		// becomes true.
		Enabled = EnabledColumns.Values.Where(x => x).Any();	    
	}
}
