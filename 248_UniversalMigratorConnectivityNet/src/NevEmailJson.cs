/*
 * Holds a document's email metadata as plain strings: message id, subject, sender, recipients,
 * conversation ids and message class. The record overrides ToString, PrintMembers, GetHashCode and
 * Equals by hand over the same eight properties in the same order, each calling into JsonRecord
 * first. A property added later must be added to all four. It declares no constructor or
 * initializers, so every string stays null until set.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.NetDocuments
{
	public record NevEmailJson : JsonRecord
	{

		#region Fields and Properties
		public string MessageId          { get; init; }
		public string Subject            { get; init; }
		public string From               { get; init; }
		public string To                 { get; init; }
		public string Cc                 { get; init; }
		public string ConversationId     { get; init; }
		public string EmlConversationId  { get; init; }
		public string MessageClass       { get; init; }

		#endregion

		#region Overrides
		#region ToString()
		public override string ToString()
		{
			var builder = new StringBuilder();

			builder.Append( "NevEmailJson" );
			builder.Append( " { " );
			// PrintMembers always returns true, so a space always precedes the closing brace.
			if ( PrintMembers( builder ) ) builder.Append( ' ' );
			builder.Append( '}' );

			return builder.ToString();
		}

		protected override bool PrintMembers( StringBuilder builder )
		{
			// A null property prints as nothing after its label, because StringBuilder.Append with
			// a null string appends nothing.
			if ( base.PrintMembers( builder ) ) builder.Append( ", " );

			builder.Append( "MessageId = " );
			builder.Append( MessageId );
			builder.Append( ", " );
			builder.Append( "Subject = " );
			builder.Append( Subject );
			builder.Append( ", " );
			builder.Append( "From = " );
			builder.Append( From );
			builder.Append( ", " );
			builder.Append( "To = " );
			builder.Append( To );
			builder.Append( ", " );
			builder.Append( "Cc = " );
			builder.Append( Cc );
			builder.Append( ", " );
			builder.Append( "ConversationId = " );
			builder.Append( ConversationId );
			builder.Append( ", " );
			builder.Append( "EmlConversationId = " );
			builder.Append( EmlConversationId );
			builder.Append( ", " );
			builder.Append( "MessageClass = " );
			builder.Append( MessageClass );
			return true;
		}

		#endregion

		#region GetHashCode()
		/// <summary>
		/// EqualityComparer&lt;string&gt;.Default gives 0 for a null string, so unset properties
		/// still hash without throwing.
		/// </summary>
		public override int GetHashCode() => ( ( ( ( ( ( ( base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode( MessageId ) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode( Subject ) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode( From ) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode( To ) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode( Cc ) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode( ConversationId ) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode( EmlConversationId ) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode( MessageClass );

		#endregion

		#region Equality
		public virtual bool Equals( NevEmailJson? other )
		{
			// Strings are compared ordinally and case-sensitively, and two nulls count as equal.
			// Example: Subjects "Re" and "RE" make the records unequal.
			return ReferenceEquals( this, other ) || ( base.Equals( other ) && EqualityComparer<string>.Default.Equals( MessageId, other.MessageId ) && EqualityComparer<string>.Default.Equals( Subject, other.Subject ) && EqualityComparer<string>.Default.Equals( From, other.From ) && EqualityComparer<string>.Default.Equals( To, other.To ) && EqualityComparer<string>.Default.Equals( Cc, other.Cc ) && EqualityComparer<string>.Default.Equals( ConversationId, other.ConversationId ) && EqualityComparer<string>.Default.Equals( EmlConversationId, other.EmlConversationId ) && EqualityComparer<string>.Default.Equals( MessageClass, other.MessageClass ) );
		}

		#endregion

		#endregion
	}
}
