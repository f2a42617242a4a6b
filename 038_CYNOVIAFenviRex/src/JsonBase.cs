/*
 * Two record layers add optional created and modified timestamps, and then a links value of
 * caller-chosen type, on top of a keyed JSON record, and both override the record text form. Each
 * PrintMembers calls its base first and writes ", " only when the base reported output, so members
 * print in base-to-derived order.
 */
using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex
{
	/// <summary>Unofficial Base Class</summary>
	public record JsonBase<TKey> : JsonRecord<TKey>
	{
		[JsonConverter( typeof( NullableDateTimeOffsetParseJsonConverter ) )]
		public DateTimeOffset? CreatedTimestamp { get; init; } = null;
		[JsonConverter( typeof( NullableDateTimeOffsetParseJsonConverter ) )]
		public DateTimeOffset? ModifiedTimestamp { get; init; } = null;

		override public string ToString()
		{
			StringBuilder
				stringBuilder = new();

			stringBuilder.Append( "JsonBase" );
			stringBuilder.Append( " { " );

			// PrintMembers here always returns true, so a space always comes before the closing
			// brace.
			if( PrintMembers( stringBuilder ) )
				stringBuilder.Append( ' ' );

			stringBuilder.Append( '}' );

			return stringBuilder.ToString();
		}

		override protected bool PrintMembers( StringBuilder builder )
		{
			if( base.PrintMembers( builder ) )
				builder.Append( ", " );

			builder.Append( $"{nameof( CreatedTimestamp )} = " );
			// A null timestamp prints as nothing, giving "CreatedTimestamp = ".
			builder.Append( CreatedTimestamp.ToString() );
			builder.Append( $", {nameof( ModifiedTimestamp )} = " );
			builder.Append( ModifiedTimestamp.ToString() );

			return true;
		}
	}

	/// <summary>Unofficial Base Class</summary>
	public record JsonBase<TKey, TForeignKeys> : JsonBase<TKey>
	{
		public TForeignKeys Links { get; init; }

		override public string ToString()
		{
			StringBuilder
				stringBuilder = new();

			// The derived record prints the same "JsonBase" prefix, so only the Links member tells
			// the two apart in the text.
			stringBuilder.Append( "JsonBase" );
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

			builder.Append( $"{nameof( Links )} = " );
			// Links has a generic type, so this binds to Append(object), which writes its ToString
			// text and adds nothing when it is null.
			builder.Append( Links );

			return true;
		}
	}
}
