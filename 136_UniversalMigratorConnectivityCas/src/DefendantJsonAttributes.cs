/*
 * Init-only defendant attributes, declared as ICreated and IModified, with nullable dates for
 * birth, creation and modification.
 */
using System;

namespace UniversalMigrator.Connectivity.CasePeer
{
	public record DefendantJsonAttributes: System.Text.Json.JsonRecord, ICreated, IModified
	{
		public String Gender { get; init; }
		
		public DateTimeOffset? DoB { get; init; }
		
		public String Registered_Agent { get; init; }
		
		public DateTimeOffset? Created { get; init; }
		
		public DateTimeOffset? Modified { get; init; }
		/// <summary>
		/// The debugger display shows only what the base record adds.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder );
		public DefendantJsonAttributes() {}
	}
}
