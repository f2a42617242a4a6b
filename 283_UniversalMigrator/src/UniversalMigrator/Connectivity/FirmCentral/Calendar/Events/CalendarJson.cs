/*
 * Holds one calendar linked to a resource as an immutable record with init-only properties. Its id
 * and resource type are added to the debugger text after whatever the base method builds.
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
	public partial record CalendarJson : JsonBase
	{
		public string Id { get; init; }
		public string ResourceId { get; init; }
		public string ResourceType { get; init; }
		public string Classification { get; init; }
		/// <summary>
		/// Typed as object rather than bool, so it keeps whatever value it was given. It appears in
		/// the DebuggerDisplay attribute text but not in the builder output.
		/// </summary>
		public object IsFirmUser { get; init; }
	}
}

namespace UniversalMigrator.Connectivity.FirmCentral.Calendar.Events
{
	[DebuggerDisplay(DebuggerDisplayFormat + ", Id = {Id}, ResourceId = {ResourceId}, ResourceType = {ResourceType}, Classification = {Classification}, IsFirmUser = {IsFirmUser}")]
	[SuppressMessage("Blocker Code Smell", "S2437:JIT compiler optimizations should be disabled", Justification = "Covered by Fact tests - something is using this code.")]
	public partial record CalendarJson
	{
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// ResourceId and Classification are shown only through the attribute format string.
			return base.GetDebuggerDisplayBuilder(Builder)
				.Id.Add(this.Id)
				.Type.Add(this.ResourceType);
		}
	}
}
