/*
 * Holds the ConflictType and Error strings for records derived from it and adds them to the
 * debugger display, ConflictType as type and Error as data.
 */
#region

using System;
using System.Text.Json;

#endregion

namespace UniversalMigrator.Connectivity.NetDocuments
{
	public record JsonBase : JsonRecord
	{

		#region Fields and Properties
		public string ConflictType { get; init; }
		public string Error        { get; init; }

		#endregion

		public JsonBase() : base()
		{
		}

		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder )
		                                                                                          .Type.Add( ConflictType )
		                                                                                          .Data.Add( Error );
	}
}
