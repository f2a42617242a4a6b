/*
 * Defines immutable legacy records: a custom address field, a base that adds no members, and a
 * preset option with a subject and description. Each record spells out its own equality contract,
 * ToString, PrintMembers, GetHashCode, typed Equals and copy constructor. So printing, comparison
 * and hashing follow its listed properties in one fixed order, and `with` copies run through the
 * protected copy constructor. The debugger display builders add each record's own data after what
 * the base builder supplies.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage.Legacy;




namespace UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions
{
	partial record CustomAddressField : DisplayRecord
	{
		public required long	Index	{ get; init; }


		public required string	Name	{ get; init; }


		public required string	Value	{ get; init; }




		/// <summary>
		/// Adds Index to the identity part and the Name/Value pair to the data part, after the base
		/// contributions.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder ( DisplayBuilder Builder )
		{
			return	(base.GetDebuggerDisplayBuilder ( Builder ))
						.Id.Add ( Index )
						.Data.AddNameValue ( Name, Value );
		}




		#region Record Contract

		protected	override	Type		EqualityContract
			=>	typeof ( CustomAddressField );


		/// <summary>
		/// Example output: CustomAddressField { Index = 2, Name = Suite, Value = 4B }; base members
		/// come first when the base PrintMembers writes any.
		/// </summary>
		public	override	string		ToString ()
		{
			StringBuilder	x	= new ();

			x.Append ( "CustomAddressField" );
			x.Append ( " { " );
			if ( PrintMembers ( x ) )
				x.Append ( ' ' );
			x.Append ( '}' );

			return x.ToString ();
		}


		/// <summary>
		/// Always returns true because its own members were written, which makes ToString add the
		/// space before the closing brace.
		/// </summary>
		protected	override	Boolean		PrintMembers ( StringBuilder builder )
		{
			if ( base.PrintMembers ( builder ) )
				builder.Append ( ", " );

			builder.Append ( "Index = " );
			builder.Append ( Index.ToString () );
			builder.Append ( ", " );
			builder.Append ( "Name = " );
			builder.Append ( Name );
			builder.Append ( ", " );
			builder.Append ( "Value = " );
			builder.Append ( Value );

			return true;
		}


		/// <summary>
		/// Mixes the base hash, then Index, Name and Value, multiplying by -1521134295 at each
		/// step. These are the same members Equals compares, so equal records hash alike.
		/// </summary>
		public	override	Int32		GetHashCode ()
			=> ((base.GetHashCode () * -1521134295
				 + EqualityComparer<long>.  Default.GetHashCode ( Index )) * -1521134295
				 + EqualityComparer<string>.Default.GetHashCode ( Name  )) * -1521134295
				 + EqualityComparer<string>.Default.GetHashCode ( Value );
		/// <summary>
		/// other! is dereferenced only after base.Equals(other) returns true, so the base has to
		/// reject a null other. Strings compare ordinally and case-sensitively.
		/// </summary>
		public		virtual		Boolean		Equals ( CustomAddressField? other )
		{
			return	ReferenceEquals ( this,
									  other )
					||
					(base.Equals ( other )
					 &&
					 ( Index.Equals ( other!.Index )
					   &&
					   Name.Equals ( other!.Name )
					   &&
					   Value.Equals ( other!.Value ) ));
		}


		/// <summary>
		/// Runs the base copy first, then copies the three required members. SetsRequiredMembers
		/// lets `with` call it without an object initializer.
		/// </summary>
		[SetsRequiredMembers]
		protected	CustomAddressField ( CustomAddressField original )
						: base ( original )
		{
			Index	= original.Index;
			Name	= original.Name;
			Value	= original.Value;
		}


		public		CustomAddressField ()
		{
			;
		}

		#endregion
	}




	/// <summary>
	/// Adds no members: it only gives AuditRecord&lt;String&gt; its own equality contract, and
	/// every other member defers to the base.
	/// </summary>
	record LegacyBase : AuditRecord<String>
	{
		#region Record Contract

		protected	override	Type		EqualityContract
			=>	typeof ( LegacyBase );


		public	override	string		ToString ()
		{
			StringBuilder	x	= new ();

			x.Append ( "LegacyBase" );
			x.Append ( " { " );
			if ( PrintMembers ( x ) )
				x.Append ( ' ' );
			x.Append ( '}' );

			return x.ToString ();
		}


		protected	override	Boolean		PrintMembers ( StringBuilder builder )
		{
			return base.PrintMembers ( builder );
		}


		public	override	Int32		GetHashCode ()
			=> base.GetHashCode ();
		public		virtual		Boolean		Equals ( LegacyBase? other )
		{
			return	ReferenceEquals ( this,
									  other )
					||
					(base.Equals ( other )
					);
		}


		[SetsRequiredMembers]
		protected	LegacyBase ( LegacyBase original )
						: base ( original )
		{
			;
		}


		public		LegacyBase ()
		{
			;
		}

		#endregion
	}




	record PresetOptions : LegacyRecord<String>
	{
		public required string	Subject			{ get; init; }


		public required string	Description		{ get; init; }




		/// <summary>
		/// Adds Subject and Description as data after the base contributions; nothing goes into the
		/// identity part.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder ( DisplayBuilder Builder )
		{
			return	(base.GetDebuggerDisplayBuilder ( Builder ))
						.Data.Add ( [ Subject,
									  Description ] );
		}




		#region Record Contract

		protected	override	Type		EqualityContract
			=>	typeof ( PresetOptions );


		public	override	string		ToString ()
		{
			StringBuilder	x	= new ();

			x.Append ( "PresetOptions" );
			x.Append ( " { " );
			if ( PrintMembers ( x ) )
				x.Append ( ' ' );
			x.Append ( '}' );

			return x.ToString ();
		}


		protected	override	Boolean		PrintMembers ( StringBuilder builder )
		{
			if ( base.PrintMembers ( builder ) )
				builder.Append ( ", " );

			builder.Append ( "Subject = " );
			builder.Append ( Subject );
			builder.Append ( ", " );
			builder.Append ( "Description = " );
			builder.Append ( Description );

			return true;
		}


		public	override	Int32		GetHashCode ()
			=> (base.GetHashCode () * -1521134295
				+ EqualityComparer<string>.Default.GetHashCode ( Subject     )) * -1521134295
				+ EqualityComparer<string>.Default.GetHashCode ( Description );
		/// <summary>
		/// Relies on base.Equals to reject null in the same way as CustomAddressField; Subject and
		/// Description compare ordinally.
		/// </summary>
		public		virtual		Boolean		Equals ( PresetOptions? other )
		{
			return	ReferenceEquals ( this,
									  other )
					||
					(base.Equals ( other )
					 &&
					 ( Subject.      Equals ( other!.Subject )
					   &&
					   Description.  Equals ( other!.Description ) ));
		}


		[SetsRequiredMembers]
		protected	PresetOptions ( PresetOptions original )
						: base ( original )
		{
			Subject			= original.Subject;
			Description		= original.Description;
		}


		public		PresetOptions ()
		{
			;
		}

		#endregion
	}
}
