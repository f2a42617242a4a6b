/*
 * Adds the document identifiers DocId, EnvId and DocNum on top of JsonBase. It gives the record
 * hand-written printing, hashing and equality over them, each chained to the base record first.
 * Through IHasId<string> the record exposes EnvId as its id.
 */
#region

using System.Collections.Generic;
using System.Text;

#endregion

namespace UniversalMigrator.Connectivity.NetDocuments
{
	public record NevBaseJson : JsonBase, IHasId<string>
	{

		#region Fields and Properties
		/// <summary>
		/// This is an explicit implementation, so code holding the record through
		/// IHasId&lt;string&gt; sees EnvId as the identifier, never DocId or DocNum.
		/// </summary>
		string IHasId<string>.Id => EnvId;
		/// <summary>
		/// Both string ids start as a single comma instead of null, so printing, hashing and
		/// equality see that text until JSON or an initializer sets them.
		/// </summary>
		public string DocId   { get; init; } = ",";
		public string EnvId { get; init; } = ",";
		public long   DocNum { get; init; }

		#endregion

		public NevBaseJson() : base()
		{
		}

		#region Overrides
		public override string ToString()
		{
			var builder = new StringBuilder();

			builder.Append( "NevBaseJson" );
			builder.Append( " { " );
			if ( PrintMembers( builder ) ) builder.Append( ' ' );
			builder.Append( '}' );

			return builder.ToString();
		}

		protected override bool PrintMembers( StringBuilder builder )
		{
			// The base members print first; the comma follows only if the base reports that it
			// printed something.
			if ( base.PrintMembers( builder ) ) builder.Append( ", " );

			builder.Append( "DocId = " );
			builder.Append( DocId );
			builder.Append( ", " );
			builder.Append( "EnvId = " );
			builder.Append( EnvId );
			builder.Append( ", " );
			builder.Append( "DocNum = " );
			builder.Append( DocNum.ToString() );
			return true;
		}

		#region GetHashCode()
		/// <summary>
		/// DocId, EnvId and DocNum are folded in that order after the base hash; keep this list
		/// matched with Equals.
		/// </summary>
		public override int GetHashCode() => ( ( ( ( base.GetHashCode() * -1521134295 ) + EqualityComparer<string>.Default.GetHashCode( DocId ) ) * -1521134295 ) + EqualityComparer<string>.Default.GetHashCode( EnvId ) ) * -1521134295 + EqualityComparer<long>.Default.GetHashCode( DocNum );

		#endregion

		#region Equality
		public virtual bool Equals( NevBaseJson? other ) => ReferenceEquals( this, other ) || ( base.Equals( other ) && EqualityComparer<string>.Default.Equals( DocId, other.DocId ) && EqualityComparer<string>.Default.Equals( EnvId, other.EnvId ) && EqualityComparer<long>.Default.Equals( DocNum, other.DocNum ) );

		#endregion

		#endregion
	}
}
