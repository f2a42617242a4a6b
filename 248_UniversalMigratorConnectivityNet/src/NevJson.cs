/*
 * Represents one full document record: the identifiers from NevBaseJson plus ancestors,
 * attributes, sync data, custom attributes, locations, status, versions and optional email data.
 * Every member except Email starts non-null, as an empty immutable list or dictionary or a new
 * child object, so a freshly built record has no null there. ToString, PrintMembers, GetHashCode
 * and Equals are written out over the same eight members after the base ones. The IsDirectChildOf
 * extension reads this record's Locations to decide parentage.
 */
#region

using System;
using CYNOVIA.Clio.Entities.Json;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;
using System.Text.Json.Serialization;

#endregion

namespace UniversalMigrator.Connectivity.NetDocuments
{
	public record NevJson : NevBaseJson
	{

		#region Fields and Properties
		public ImmutableList<NevAncestorJson>                               Ancestors        { get; init; } = ImmutableList.Create<NevAncestorJson>();
		public NevAttributesJson                                            Attributes       { get; init; } = new();
		public NevSyncJson                                                  Sync             { get; init; } = new();
		/// <summary>
		/// The named converter takes the place of the serializer's own dictionary handling for this
		/// property; its type arguments fix the long key and the value type.
		/// </summary>
		[JsonConverter( typeof( ListToDictionaryJsonConverter<long, NevCustomAttributeValueJson> ) )]
		public ImmutableDictionary<long, NevCustomAttributeValueJson> CustomAttributes { get; init; } = ImmutableDictionary<long, NevCustomAttributeValueJson>.Empty;
		public NevLocationsJson                                             Locations        { get; init; } = new();
		public NevStatusJson                                                Status           { get; init; } = new();
		public NevVersionsJson                                              Versions         { get; init; } = new();
		/// <summary>
		/// Email has no initializer, so it is null unless the JSON supplies it. PrintMembers then
		/// prints nothing after its label, and hashing gives 0 for it.
		/// </summary>
		public NevEmailJson                                                 Email            { get; init; }

		#endregion

		public NevJson() : base()
		{
		}

		#region Overrides
		/// <summary>
		/// Shows EnvId as the id and the name and extension joined by a dot as data. If both are
		/// null, the data is just the dot.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder )
		                                                                                          .Id.Add( EnvId )
		                                                                                          .Data.Add( $"{Attributes.Name}.{Attributes.Ext}" );

		#region ToString()
		public override string ToString()
		{
			var builder = new StringBuilder();

			builder.Append( "NevJson" );
			builder.Append( " { " );
			if ( PrintMembers( builder ) ) builder.Append( ' ' );
			builder.Append( '}' );

			return builder.ToString();
		}

		protected override bool PrintMembers( StringBuilder builder )
		{
			if ( base.PrintMembers( builder ) ) builder.Append( ", " );

			builder.Append( "Ancestors = " );
			// Child members are appended as objects, so each prints through its own ToString;
			// Sync, for example, prints as NevSyncJson { DocModNum = ... } nested inside this
			// text.
			builder.Append( Ancestors );
			builder.Append( ", " );
			builder.Append( "Attributes = " );
			builder.Append( Attributes );
			builder.Append( ", " );
			builder.Append( "Sync = " );
			builder.Append( Sync );
			builder.Append( ", " );
			builder.Append( "CustomAttributes = " );
			builder.Append( CustomAttributes );
			builder.Append( ", " );
			builder.Append( "Locations = " );
			builder.Append( Locations );
			builder.Append( ", " );
			builder.Append( "Status = " );
			builder.Append( Status );
			builder.Append( ", " );
			builder.Append( "Versions = " );
			builder.Append( Versions );
			builder.Append( ", " );
			builder.Append( "Email = " );
			builder.Append( Email );
			return true;
		}

		#endregion

		#region GetHashCode()
		/// <summary>
		/// Members are folded in declaration order after the base hash, using the same comparers as
		/// Equals so equal records hash alike.
		/// </summary>
		public override int GetHashCode() => ( ( ( ( ( ( ( base.GetHashCode() * -1521134295 + EqualityComparer<ImmutableList<NevAncestorJson>>.Default.GetHashCode( Ancestors ) ) * -1521134295 + EqualityComparer<NevAttributesJson>.Default.GetHashCode( Attributes ) ) * -1521134295 + EqualityComparer<NevSyncJson>.Default.GetHashCode( Sync ) ) * -1521134295 + EqualityComparer<ImmutableDictionary<long, NevCustomAttributeValueJson>>.Default.GetHashCode( CustomAttributes ) ) * -1521134295 + EqualityComparer<NevLocationsJson>.Default.GetHashCode( Locations ) ) * -1521134295 + EqualityComparer<NevStatusJson>.Default.GetHashCode( Status ) ) * -1521134295 + EqualityComparer<NevVersionsJson>.Default.GetHashCode( Versions ) ) * -1521134295 + EqualityComparer<NevEmailJson>.Default.GetHashCode( Email );

		#endregion

		#region Equality
		/// <summary>
		/// ImmutableList and ImmutableDictionary do not override Equals, so Ancestors and
		/// CustomAttributes match only when both records hold the same instances, not merely the
		/// same contents. Sync is a record and compares by value.
		/// </summary>
		public virtual bool Equals( NevJson? other ) => ReferenceEquals( this, other ) || ( base.Equals( other ) && EqualityComparer<ImmutableList<NevAncestorJson>>.Default.Equals( Ancestors, other.Ancestors ) && EqualityComparer<NevAttributesJson>.Default.Equals( Attributes, other.Attributes ) && EqualityComparer<NevSyncJson>.Default.Equals( Sync, other.Sync ) && EqualityComparer<ImmutableDictionary<long, NevCustomAttributeValueJson>>.Default.Equals( CustomAttributes, other.CustomAttributes ) && EqualityComparer<NevLocationsJson>.Default.Equals( Locations, other.Locations ) && EqualityComparer<NevStatusJson>.Default.Equals( Status, other.Status ) && EqualityComparer<NevVersionsJson>.Default.Equals( Versions, other.Versions ) && EqualityComparer<NevEmailJson>.Default.Equals( Email, other.Email ) );

		#endregion

		#endregion
	}
}
