/*
 * Carries the debug and paging parts of a raw response's metadata and prints them in record style
 * as "RawMetaJson { Debug = ..., Paging = ... }".
 */
using System.Text;
using System.Text.Json;

namespace CYNOVIA.FenviRex {
	/// <summary>Unofficial Base Class</summary>
	public record RawMetaJson : JsonRecord {
		public DebugJson Debug { get; init; }
		public RawPagingJson Paging { get; init; }
		#region Common For All
		override public string ToString() {
			StringBuilder stringBuilder = new();
			stringBuilder.Append( "RawMetaJson" );
			stringBuilder.Append( " { " );
			if( PrintMembers( stringBuilder ) ) {
				stringBuilder.Append( ' ' );
			}
			stringBuilder.Append( '}' );
			return stringBuilder.ToString();
		}
		override protected bool PrintMembers( StringBuilder builder ) {
			if( base.PrintMembers( builder ) ) {
				builder.Append( ", " );
			}
			builder.Append( $"{nameof( Debug )} = " );
			// Append(object) writes the member's own ToString text, and a null member adds nothing
			// after the label.
			builder.Append( Debug );
			builder.Append( $", {nameof( Paging )} = " );
			builder.Append( Paging );
			return true;
		}
		#endregion
	}
}
