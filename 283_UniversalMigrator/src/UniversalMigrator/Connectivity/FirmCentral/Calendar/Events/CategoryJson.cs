/*
 * Holds one category as an immutable record with an id, name and color. All three values are fed
 * into the debugger display after whatever the base method adds.
 */
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System;
using UniversalMigrator.Data.MappedTables;
using UniversalMigrator.Data;
using System.Dynamic;
using UniversalMigrator.Common;

namespace UniversalMigrator.Connectivity.FirmCentral.Calendar.Events
{
	public partial record CategoryJson : JsonBase
	{
		public string Id { get; init; }
		public string Name { get; init; }
		public string Color { get; init; }
	}
}

namespace UniversalMigrator.Connectivity.FirmCentral.Calendar.Events
{
	[DebuggerDisplay(DebuggerDisplayFormat + ", Id = {Id}, Name = {Name}, Color = {Color}")]
	[SuppressMessage("Blocker Code Smell", "S2437:JIT compiler optimizations should be disabled", Justification = "Covered by Fact tests - something is using this code.")]
	public partial record CategoryJson
	{
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// Color goes into the Type slot and Name into the Data slot, so the chain adds the id,
			// then the color, then the name.
			return base.GetDebuggerDisplayBuilder(Builder)
				.Id.Add(this.Id)
				.Type.Add(this.Color)
				.Data.Add(this.Name);
		}
	}
}
