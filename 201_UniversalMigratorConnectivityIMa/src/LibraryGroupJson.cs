/*
 * Holds one group entry as an immutable record that derives from JsonRecord<string>, with eleven
 * private readonly fields exposed through init-only properties. Equals, GetHashCode, the copy
 * constructor and PrintMembers each handle these fields in the same fixed order, after deferring
 * to the base record. Keeping that order is what makes equal records hash alike and copies
 * complete, so a new field needs an entry in all four members. Instances are built with the
 * parameterless constructor plus object initializers, and with-expressions go through the copy
 * constructor.
 */
namespace UniversalMigrator.Connectivity.IManageWork
{
	using System;
	using System.Linq;
	using System.Collections.Generic;
	using System.Text;
	using System.Text.Json;
	
#nullable enable
	public record LibraryGroupJson : JsonRecord<string> {
		private readonly string database;
		private readonly string distinguishedName;
		private readonly bool enabled;
		private readonly string fullName;
		private readonly string groupDomain;
		/// <summary>
		/// group_Id backs Group_Id and groupId backs GroupId; they are separate values, each
		/// compared, hashed and copied on its own.
		/// </summary>
		private readonly string group_Id;
		private readonly long groupNos;
		private readonly long groupNumber;
		private readonly string groupId;
		private readonly bool isExternal;
		private readonly string syncId;
		/// <summary>
		/// Reports this exact type as the equality contract that record equality compares between
		/// instances.
		/// </summary>
		protected override Type EqualityContract
			=> typeof( LibraryGroupJson );
		public string Database { get => this.database; init => this.database = value; }
		public string Distinguished_name { get => this.distinguishedName; init => this.distinguishedName = value; }
		public bool Enabled { get => this.enabled; init => this.enabled = value; }
		public string Full_Name { get => this.fullName; init => this.fullName = value; }
		public string Group_Domain { get => this.groupDomain; init => this.groupDomain = value; }
		public string Group_Id { get => this.group_Id; init => this.group_Id = value; }
		public long Group_Nos { get => this.groupNos; init => this.groupNos = value; }
		public long Group_Number { get => this.groupNumber; init => this.groupNumber = value; }
		public string GroupId { get => this.groupId; init => this.groupId = value; }
		public bool Is_External { get => this.isExternal; init => this.isExternal = value; }
		public string Sync_Id { get => this.syncId; init => this.syncId = value; }

		/// <summary>
		/// Fills the base builder first, then extends it with the full name as data and the Enabled
		/// flag as status.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
			=> base.GetDebuggerDisplayBuilder( Builder ).Data.Add( this.Full_Name ).Status.IsEnabled( this.Enabled );
		
		public override string ToString() {
		#pragma warning disable CA1307 // Specify a StringComparison for clarity
		#pragma warning disable CA1310 // Specify a StringComparison for correctness
		StringBuilder lcoStringBuilder = new StringBuilder();
			_ = lcoStringBuilder.Append("dqi");
			_ = lcoStringBuilder.Append ("dqj");
			if (this.PrintMembers(lcoStringBuilder))
				lcoStringBuilder.Append(' ');
			_ = lcoStringBuilder.Append ('}');
			return lcoStringBuilder.ToString();
		#pragma warning restore CA1307
		#pragma warning restore CA1310
		}
		   
		protected override bool PrintMembers(StringBuilder builder) {
			// The separator fragment is appended only when the base wrote members of its own, so
			// the first label here is not preceded by an empty separator.
			if (base.PrintMembers(builder))
				builder.Append("dqk");
			_ = builder.Append("dql");
			// StringBuilder.Append with a null string appends nothing, so a null field shows as
			// its label with no value after it.
			_ = builder.Append(this.Database);
			_ = builder.Append("dqm");
			_ = builder.Append(this.Distinguished_name);
			_ = builder.Append("dqn");
			// Booleans and longs are written through ToString, so Enabled prints as True or False.
			_ = builder.Append(this.Enabled.ToString());
			_ = builder.Append("dqo");
			_ = builder.Append(this.Full_Name);
			_ = builder.Append("dqp");
			_ = builder.Append(this.Group_Domain);
			_ = builder.Append("dqq");
			_ = builder.Append(this.Group_Id);
			_ = builder.Append("dqr");
			_ = builder.Append(this.Group_Nos.ToString());
			_ = builder.Append("dqs");
			_ = builder.Append(this.Group_Number.ToString());
			_ = builder.Append("dqt");
			_ = builder.Append(this.GroupId);
			_ = builder.Append("dqu");
			_ = builder.Append(this.Is_External.ToString());
			_ = builder.Append("dqv");
			_ = builder.Append(this.Sync_Id);
			// Returning true tells ToString to add the space before the closing brace.
			return true;
		}

		/// <summary>
		/// Starts from the base hash and folds in each field as hash * -1521134295 + fieldHash, in
		/// the same order as Equals. For example, a base hash of 1 and a database hash of 2 give 1
		/// * -1521134295 + 2 = -1521134293 before distinguishedName is folded in. Null strings hash
		/// to 0 through the default comparer.
		/// </summary>
		public override int GetHashCode()
			=> ((((((((((( base.GetHashCode () * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.database) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.distinguishedName) ) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.enabled) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.fullName) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.groupDomain) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.group_Id) ) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.groupNos) ) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.groupNumber) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.groupId) ) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.isExternal) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.syncId) );
		
		/// <summary>
		/// Because &amp;&amp; binds tighter than ||, the result is true for the same reference, or
		/// when base.Equals succeeds and every field matches. The field comparisons read other's
		/// fields, so a null other must already be rejected by base.Equals.
		/// </summary>
		public virtual bool Equals(LibraryGroupJson? other)
			=>    ReferenceEquals( this , other )
			   || base.Equals( other )
			   && EqualityComparer<string>.Default.Equals(this.database, other.database)
			   && EqualityComparer<string>.Default.Equals(this.distinguishedName, other.distinguishedName)
			   && EqualityComparer<bool>.Default.Equals(this.enabled, other.enabled)
			   && EqualityComparer<string>.Default.Equals(this.fullName, other.fullName)
			   && EqualityComparer<string>.Default.Equals(this.groupDomain, other.groupDomain)
			   && EqualityComparer<string>.Default.Equals(this.group_Id, other.group_Id)
			   && EqualityComparer<long>.Default.Equals(this.groupNos, other.groupNos)
			   && EqualityComparer<long>.Default.Equals(this.groupNumber, other.groupNumber)
			   && EqualityComparer<string>.Default.Equals(this.groupId, other.groupId)
			   && EqualityComparer<bool>.Default.Equals(this.isExternal, other.isExternal)
			   && EqualityComparer<string>.Default.Equals(this.syncId, other.syncId);
		
		/// <summary>
		/// Runs the base copy first, then copies every field from original; string fields share the
		/// same references rather than being duplicated.
		/// </summary>
		protected LibraryGroupJson( LibraryGroupJson original ) : base( original ) {
			this.database = original.database;
			this.distinguishedName = original.distinguishedName;
			this.enabled = original.enabled;
			this.fullName = original.fullName;
			this.groupDomain = original.groupDomain;
			this.group_Id = original.group_Id;
			this.groupNos = original.groupNos;
			this.groupNumber = original.groupNumber;
			this.groupId = original.groupId;
			this.isExternal = original.isExternal;
			this.syncId = original.syncId;
		}
		
		/// <summary>
		/// Leaves every field at its default (null strings, false, 0) until object initializers set
		/// the init-only properties.
		/// </summary>
		public
			LibraryGroupJson() : base() {
		}
	}
#nullable disable
}
