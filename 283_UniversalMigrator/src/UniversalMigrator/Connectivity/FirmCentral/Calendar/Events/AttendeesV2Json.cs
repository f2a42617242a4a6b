/*
 * Holds one event attendee as an immutable record with init-only properties and builds its
 * debugger text. The base builder runs first, and the attendee values are chained onto the builder
 * it returns.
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
	public partial record AttendeesV2Json : JsonBase
	{
		public string AttendeeId { get; init; }
		public string Classification { get; init; }
		public string ContactId { get; init; }
		/// <summary>
		/// Unlike its sibling string properties, this is typed as object, so its value goes to the
		/// display builder unconverted.
		/// </summary>
		public object EmailAddress { get; init; }
		public string Status { get; init; }
		public string ParticipantId { get; init; }
	}
}

namespace UniversalMigrator.Connectivity.FirmCentral.Calendar.Events
{
	[DebuggerDisplay(DebuggerDisplayFormat + ", AttendeeId = {AttendeeId}, Classification = {Classification}, EmailAddress = {EmailAddress}")]
	[SuppressMessage("Blocker Code Smell", "S2437:JIT compiler optimizations should be disabled", Justification = "Covered by Fact tests - something is using this code.")]
	public partial record AttendeesV2Json
	{
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// Only AttendeeId, Classification and EmailAddress reach the builder, in the Id, Type
			// and Data slots. ContactId, Status and ParticipantId stay out of the debugger text.
			return base.GetDebuggerDisplayBuilder(Builder)
				.Id.Add(this.AttendeeId)
				.Type.Add(this.Classification)
				.Data.Add(this.EmailAddress);
		}
	}
}
