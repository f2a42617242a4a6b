/*
 * Init-only attributes of a contact type, with a debugger view that extends the base record's.
 */
using System;

namespace UniversalMigrator.Connectivity.CasePeer
{
	public record ContactTypeJsonAttributes: System.Text.Json.JsonRecord
	{
		public String Name { get; init; }
		
		public String Display_Name { get; init; }
		/// <summary>
		/// Only Name is appended to the debugger text, and Display_Name is left out.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder )
			.Data.Add( Name );
		public ContactTypeJsonAttributes() {}
	}
}
