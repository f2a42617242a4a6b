/*
 * Models a set of container item permission flags read from JSON and reduces them to a short
 * letter code. It also decides, from a document's container locations, whether a given container
 * is that document's direct parent. The record's ToString, PrintMembers, GetHashCode and Equals
 * each walk the same six flags, so a flag added to the record must be added to all four to keep
 * printing, hashing and comparison in step. IsDirectChildOf reads only the document's
 * Locations.Containers list and the container id it is given.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;

#endregion

namespace UniversalMigrator.Connectivity.NetDocuments
{
	/// <summary>
	/// Each flag defaults to false. None feeds the letter code and Default feeds only the debugger
	/// status, so neither adds a letter of its own.
	/// </summary>
	public record ContainerItemPermissionJson : JsonRecord
	{

		#region Fields and Properties
		public bool Administer { get; init; }
		public bool Default    { get; init; }
		public bool Edit       { get; init; }
		public bool None       { get; init; }
		public bool Share      { get; init; }
		public bool View       { get; init; }

		#endregion

		public ContainerItemPermissionJson() : base()
		{
		}

		#region Converters
		/// <summary>
		/// Tests View, Edit, Share and Administer in that fixed order. With View and Edit set, the
		/// list holds V then E before it is passed to Join with a comma separator.
		/// </summary>
		public string ToVESA()
		{
			var VESA = new List<string>();
			if ( View ) VESA.Add( "V" );
			if ( Edit ) VESA.Add( "E" );
			if ( Share ) VESA.Add( "S" );
			if ( Administer ) VESA.Add( "A" );

			var value = VESA.Join( "," );
			// None wins over every other flag: with View and None both set, the result is still N.
			// A blank joined value also falls back to N.
			if ( value.IsBlank() || None ) value = "N";

			return value;
		}

		#endregion

		#region Overrides
		/// <summary>
		/// Extends the base debugger display with the letter code as data and the Default flag as
		/// status.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder )
		                                                                                          .Data.Add( ToVESA() )
		                                                                                          .Status.IsDefault( Default );

		#region ToString()
		public override string ToString()
		{
			var builder = new StringBuilder();

			builder.Append( "ContainerItemPermissionJson" );
			builder.Append( " { " );
			// PrintMembers here always returns true, so a space always separates the last member
			// from the closing brace.
			if ( PrintMembers( builder ) ) builder.Append( ' ' );
			builder.Append( '}' );

			return builder.ToString();
		}

		protected override bool PrintMembers( StringBuilder builder )
		{
			// The separating comma is written only when the base record reports that it printed
			// members of its own.
			if ( base.PrintMembers( builder ) ) builder.Append( ", " );

			builder.Append( "Administer = " );
			builder.Append( Administer.ToString() );

			builder.Append( ", " );
			builder.Append( "Default = " );
			builder.Append( Default.ToString() );

			builder.Append( ", " );
			builder.Append( "Edit = " );
			builder.Append( Edit.ToString() );

			builder.Append( ", " );
			builder.Append( "None = " );
			builder.Append( None.ToString() );

			builder.Append( ", " );
			builder.Append( "Share = " );
			builder.Append( Share.ToString() );

			builder.Append( ", " );
			builder.Append( "View = " );
			builder.Append( View.ToString() );
			return true;
		}

		#endregion

		#region GetHashCode()
		/// <summary>
		/// Folds the base hash and then each flag in declaration order through the same
		/// multiply-and-add step. The set of flags hashed must match the set compared in Equals.
		/// </summary>
		public override int GetHashCode() => ( ( ( ( ( base.GetHashCode() * -1521134295 + EqualityComparer<bool>.Default.GetHashCode( Administer ) ) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode( Default ) ) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode( Edit ) ) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode( None ) ) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode( Share ) ) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode( View );

		#endregion

		#region Equality
		/// <summary>
		/// A same-instance check short-circuits the comparison; otherwise the base comparison runs
		/// first and then each flag is compared.
		/// </summary>
		public virtual bool Equals( ContainerItemPermissionJson? other ) => ReferenceEquals( this, other ) || ( base.Equals( other ) && EqualityComparer<bool>.Default.Equals( Administer, other.Administer ) && EqualityComparer<bool>.Default.Equals( Default, other.Default ) && EqualityComparer<bool>.Default.Equals( Edit, other.Edit ) && EqualityComparer<bool>.Default.Equals( None, other.None ) && EqualityComparer<bool>.Default.Equals( Share, other.Share ) && EqualityComparer<bool>.Default.Equals( View, other.View ) );

		#endregion

		#endregion
	}

	public static class ContainerItemResponseJsonExtensions
	{

		#region public static bool IsDirectChildOf( this NevJson This, String EnvId )
		/// <summary>
		/// Determines whether the NetDocuments resource is the direct
		/// child of the given resource. Child being the next parent up the
		/// container tree.
		/// </summary>
		/// <param name="This">The resource being tested for parental status.</param>
		/// <param name="EnvId">The possible parent resource to check.</param>
		public static bool IsDirectChildOf( this NevJson This, string EnvId )
		{
			var result  = false;
			// The given id and each container id are compared only after both go through
			// EnvIdHelpers.Normalize.
			var MyId   = EnvIdHelpers.Normalize( EnvId );
			var infos  = This.Locations.Containers
			                 .Select( x => ( x, ContainerId : EnvIdHelpers.Normalize( x.Id ) ) )
			                 .Where( c => c.ContainerId == MyId )
			                 .Select( c => c.x )
			                 .ToList();
			// If several containers normalize to the same id, only the first is used; with no
			// match the result stays false.
			var parent = infos.FirstOrDefault();

			if ( parent is not null )
			{
				// Only folder and workspace parents can yield true; any other container type
				// leaves the result false.
				if ( parent.Type == ContainerType.Folder )
				{
					result = true;
				}
				else if ( parent.Type == ContainerType.Workspace )
				{
					// A workspace counts only when the document has no folder among its containers
					// at all. Example: with containers W (workspace) and F (folder), W gives false
					// and F gives true; with W alone, W gives true.
					result = !This.Locations.Containers.Where( x => x.Type == ContainerType.Folder ).Any();
				}
			}

			return result;
		}

		#endregion
	}
}
