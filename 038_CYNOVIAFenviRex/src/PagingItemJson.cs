/*
 * Holds the paging counts and the previous and next page strings of a paged result, with a generic
 * subclass that adds no members, and gives both a record-style text form. PrintMembers writes each
 * member in declared order after the base output.
 */
using System.Text;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex
{
	/// <summary>Unofficial Base Class</summary>
	public record PagingItemJson : System.Text.Json.JsonRecord
	{
		public int? RecordCount { get; init; } = null;
		public int? PageCount { get; init; } = null;
		public int? Page { get; init; } = null;
		public int? PageSize { get; init; } = null;
		public string? PrevPage { get; init; } = null;
		public string? NextPage { get; init; } = null;

		override public string ToString()
		{
			StringBuilder
				stringBuilder = new();

			stringBuilder.Append( "PagingItemJson" );
			stringBuilder.Append( " { " );

			if( PrintMembers( stringBuilder ) )
				stringBuilder.Append( ' ' );

			stringBuilder.Append( '}' );

			return stringBuilder.ToString();
		}

		override protected bool PrintMembers( StringBuilder builder )
		{
			if( base.PrintMembers( builder ) )
				builder.Append( ", " );

			builder.Append( $"{nameof( RecordCount )} = " );
			// A nullable int's ToString returns an empty string when it has no value, so a missing
			// count prints as "RecordCount = ".
			builder.Append( RecordCount.ToString() );
			builder.Append( $", {nameof( PageCount )} = " );
			builder.Append( PageCount.ToString() );
			builder.Append( $", {nameof( Page )} = " );
			builder.Append( Page.ToString() );
			builder.Append( $", {nameof( PageSize )} = " );
			builder.Append( PageSize.ToString() );
			builder.Append( $", {nameof( PrevPage )} = " );
			// Appending a null string adds nothing, so an absent link leaves the label with no
			// value.
			builder.Append( PrevPage );
			builder.Append( $", {nameof( NextPage )} = " );
			builder.Append( NextPage );

			return true;
		}
	}

	/// <summary>Unofficial Base Class</summary>
	public record PagingItemJson< TJson > : PagingItemJson
	{
		override public string ToString()
		{
			StringBuilder
				stringBuilder = new();

			stringBuilder.Append( "PagingItemJson" );
			stringBuilder.Append( " { " );

			if( PrintMembers( stringBuilder ) )
				stringBuilder.Append( ' ' );

			stringBuilder.Append( '}' );

			return stringBuilder.ToString();
		}

		override protected bool PrintMembers( StringBuilder builder )
		{
			// The base PrintMembers always returns true, so this override always returns true and
			// adds only the base members to the text.
			if( !base.PrintMembers( builder ) )
				return false;

			return true;
		}
	}
}
