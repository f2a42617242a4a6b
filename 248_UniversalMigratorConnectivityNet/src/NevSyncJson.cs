/*
 * Carries a single DocModNum counter from a document's sync data. It shows the counter as data in
 * the debugger display and includes it in printing, hashing and equality after the base record's
 * members. NevJson holds one as its Sync member.
 */
#region

using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

#endregion

namespace UniversalMigrator.Connectivity.NetDocuments
{
	public record NevSyncJson : JsonRecord
	{

		#region Fields and Properties
		public long DocModNum { get; init; }

		#endregion

		public NevSyncJson() : base()
		{
		}

		#region Overrides
		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder )
		                                                                                          .Data.Add( DocModNum );

		#region ToString()
		public override string ToString()
		{
			var builder = new StringBuilder();

			builder.Append( "NevSyncJson" );
			builder.Append( " { " );
			if ( PrintMembers( builder ) ) builder.Append( ' ' );
			builder.Append( '}' );

			return builder.ToString();
		}

		/// <summary>
		/// Always returns true, so ToString adds a space before the closing brace.
		/// </summary>
		protected override bool PrintMembers( StringBuilder builder )
		{
			if ( base.PrintMembers( builder ) ) builder.Append( ", " );

			builder.Append( "DocModNum = " );
			builder.Append( DocModNum.ToString() );
			return true;
		}

		#endregion

		#region GetHashCode()
		/// <summary>
		/// The base hash is scaled once and DocModNum's hash added. A second member would need the
		/// same multiply-and-add step and a matching check in Equals.
		/// </summary>
		public override int GetHashCode() => ( base.GetHashCode() * -1521134295 ) + EqualityComparer<long>.Default.GetHashCode( DocModNum );

		#endregion

		#region Equality
		public virtual bool Equals( NevSyncJson? other ) => ReferenceEquals( this, other ) || ( base.Equals( other ) && EqualityComparer<long>.Default.Equals( DocModNum, other.DocModNum ) );

		#endregion

		#endregion
	}
}
