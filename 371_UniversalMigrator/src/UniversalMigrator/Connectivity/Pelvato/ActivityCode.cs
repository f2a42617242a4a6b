/*
 * Defines records for activity and task codes that share a Code and a Description. The abstract
 * base adds both to the debugger display, and the custom task code also adds its EntryType to the
 * type section.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato
{
	public abstract record ActivityCodeBaseJson : JsonRecord<string>, IEquatable<ActivityCodeBaseJson>
	{
		public string Code 
		{
			get;
			init;
		}	
		
		public string Description 
		{
			get;
			init;
		}

		/// <summary>
		/// Overrides in subclasses call this first, so Code and Description appear ahead of any
		/// fields those subclasses add.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
					.Prefix.Add(Code)
					.Data.Add(Description);
		}
	}

	public record ActivityCodeJson : ActivityCodeBaseJson
	{
		public CustomUtbmsTaskCodeJsonEntryType Type
		{
			get;
			init;
		}	
	}

	public record UtbmsActivityCodeJson : ActivityCodeBaseJson;

	public record UtbmsTaskCodeJson : ActivityCodeBaseJson;

	public record CustomUtbmsTaskCodeJson : ActivityCodeBaseJson
	{
		public CustomUtbmsTaskCodeJsonEntryType EntryType 
		{
			get;
			init;
		}	
	
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
					.Type.Add(EntryType);
		}
	}
}
