/*
 * Holds one library entry as an immutable record over JsonRecord<string>, carrying a type, a
 * region and a hidden flag. Equality, hashing, copying and the text form each cover these three
 * fields in the same order after the base record's own handling, so the four members must change
 * together.
 */
namespace UniversalMigrator.Connectivity.IManageWork
{
	using System;
	using System.Linq;
	using System.Net.Http;
	using System.Collections.Generic;
	using System.Text;
	using System.Text.Json;
	
#nullable enable
	public record LibraryJson : JsonRecord<string> {
		private readonly LibraryJsonType type;
		private readonly string region;
		private readonly bool isHidden;
		protected override Type EqualityContract
			=> typeof( LibraryJson );
		public LibraryJsonType Type { get => this.type; init => this.type = value; }
		public string Region { get => this.region; init => this.region = value; }
		public bool Is_Hidden { get => this.isHidden; init => this.isHidden = value; }
	
		/// <summary>
		/// Adds the type, the region as a postfix and a not-visible status driven by Is_Hidden to
		/// the base display; the cast passes the enum value as an object.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
			=> base.GetDebuggerDisplayBuilder( Builder ).Type.Add((Object?)this.Type).Postfix.Add( this.Region ).Status.IsNotVisible( this.Is_Hidden );
		
		public override string ToString() {
		#pragma warning disable CA1307 // Specify a StringComparison for clarity
		#pragma warning disable CA1310 // Specify a StringComparison for correctness
		StringBuilder lcoStringBuilder = new StringBuilder();
			_ = lcoStringBuilder.Append("dgq");
			_ = lcoStringBuilder.Append ("dgr");
			if (this.PrintMembers(lcoStringBuilder))
				lcoStringBuilder.Append(' ');
			_ = lcoStringBuilder.Append ('}');
			return lcoStringBuilder.ToString();
		#pragma warning restore CA1307
		#pragma warning restore CA1310
		}
		   
		protected override bool PrintMembers(StringBuilder builder) {
			// Appends the separator only when the base wrote members, then a label and value for
			// each field; the enum and the bool are written through ToString.
			if (base.PrintMembers(builder))
				builder.Append("dgs");
			_ = builder.Append("dgt");
			_ = builder.Append(this.Type.ToString());
			_ = builder.Append("dgu");
			_ = builder.Append(this.Region);
			_ = builder.Append("dgv");
			_ = builder.Append(this.Is_Hidden.ToString());
			return true;
		}

		/// <summary>
		/// Folds the base hash with type, region and isHidden as hash * -1521134295 + fieldHash; a
		/// null region contributes 0.
		/// </summary>
		public override int GetHashCode()
			=> ((( base.GetHashCode () * -1521134295 + EqualityComparer<LibraryJsonType>.Default.GetHashCode(this.type) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.region) ) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.isHidden) );
		
		/// <summary>
		/// For a null other, base.Equals has to return false before other.type is read.
		/// </summary>
		public virtual bool Equals(LibraryJson? other)
			=>    ReferenceEquals( this , other )
			   || base.Equals( other )
			   && EqualityComparer<LibraryJsonType>.Default.Equals(this.type, other.type)
			   && EqualityComparer<string>.Default.Equals(this.region, other.region)
			   && EqualityComparer<bool>.Default.Equals(this.isHidden, other.isHidden);
		
		protected LibraryJson( LibraryJson original ) : base( original ) {
			this.type = original.type;
			this.region = original.region;
			this.isHidden = original.isHidden;
		}
		
		public
			LibraryJson() : base() {
		}
	}
#nullable disable
}
