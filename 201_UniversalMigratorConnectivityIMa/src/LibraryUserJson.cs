/*
 * Holds one user entry as an immutable record over JsonRecord<string>: nineteen private readonly
 * fields behind init-only properties, including a WsType value and a nullable lockout timestamp.
 * Equals, GetHashCode, the copy constructor and PrintMembers each handle all nineteen fields in
 * one fixed order after deferring to the base record. That keeps equal records hashing alike and
 * copies complete, so a new field needs an entry in each of those four members. Instances are
 * created with the parameterless constructor and object initializers, and with-expressions use the
 * copy constructor.
 */
namespace UniversalMigrator.Connectivity.IManageWork
{
	using System;
	using System.Linq;
	using System.Collections.Generic;
	using System.Text;
	using System.Text.Json;
	
#nullable enable
	public record LibraryUserJson : JsonRecord<string> {
		private readonly bool allowLogon;
		private readonly string database;
		private readonly string distinguishedName;
		private readonly string email;
		private readonly string exchAutoDiscover;
		private readonly string fullName;
		private readonly bool isExternal;
		/// <summary>
		/// login is a separate flag from allowLogon, and both take part in equality and hashing.
		/// </summary>
		private readonly bool login;
		private readonly string preferredDatabase;
		private readonly string preferredLibrary;
		private readonly string syncId;
		private readonly string userDomain;
		/// <summary>
		/// user_Id backs User_Id and userId backs UserId; these are distinct values, each compared,
		/// hashed and copied separately.
		/// </summary>
		private readonly string user_Id;
		private readonly long userNos;
		private readonly long userNum;
		private readonly string userId;
		private readonly WsType wsType;
		private readonly string phone;
		/// <summary>
		/// Because the field is nullable, an absent lockout time stays null instead of becoming a
		/// default DateTime; null still takes part in equality and hashing.
		/// </summary>
		private readonly DateTime? lockoutTs;
		/// <summary>
		/// Reports this exact type as the equality contract that record equality compares between
		/// instances.
		/// </summary>
		protected override Type EqualityContract
			=> typeof( LibraryUserJson );
		public bool Allow_Logon { get => this.allowLogon; init => this.allowLogon = value; }
		public string Database { get => this.database; init => this.database = value; }
		public string Distinguished_Name { get => this.distinguishedName; init => this.distinguishedName = value; }
		public string Email { get => this.email; init => this.email = value; }
		public string Exch_AutoDiscover { get => this.exchAutoDiscover; init => this.exchAutoDiscover = value; }
		public string Full_Name { get => this.fullName; init => this.fullName = value; }
		public bool Is_External { get => this.isExternal; init => this.isExternal = value; }
		public bool Login { get => this.login; init => this.login = value; }
		public string Preferred_Database { get => this.preferredDatabase; init => this.preferredDatabase = value; }
		public string Preferred_Library { get => this.preferredLibrary; init => this.preferredLibrary = value; }
		public string Sync_Id { get => this.syncId; init => this.syncId = value; }
		public string User_Domain { get => this.userDomain; init => this.userDomain = value; }
		public string User_Id { get => this.user_Id; init => this.user_Id = value; }
		public long User_Nos { get => this.userNos; init => this.userNos = value; }
		public long User_Num { get => this.userNum; init => this.userNum = value; }
		public string UserId { get => this.userId; init => this.userId = value; }
		public WsType WsType { get => this.wsType; init => this.wsType = value; }
		public string Phone { get => this.phone; init => this.phone = value; }
		public DateTime? Lockout_Ts { get => this.lockoutTs; init => this.lockoutTs = value; }

		/// <summary>
		/// Adds only WsType as the type entry on top of the base display; the other fields appear
		/// only in the ToString output.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
			=> base.GetDebuggerDisplayBuilder( Builder ).Type.Add( this.WsType );
		
		/// <summary>
		/// Wraps the output of PrintMembers between two fixed opening fragments and a closing
		/// brace. The space before the brace is always added here, because PrintMembers always
		/// returns true.
		/// </summary>
		public override string ToString() {
		#pragma warning disable CA1307 // Specify a StringComparison for clarity
		#pragma warning disable CA1310 // Specify a StringComparison for correctness
		StringBuilder lcoStringBuilder = new StringBuilder();
			_ = lcoStringBuilder.Append("dqw");
			_ = lcoStringBuilder.Append ("dqx");
			if (this.PrintMembers(lcoStringBuilder))
				lcoStringBuilder.Append(' ');
			_ = lcoStringBuilder.Append ('}');
			return lcoStringBuilder.ToString();
		#pragma warning restore CA1307
		#pragma warning restore CA1310
		}
		   
		protected override bool PrintMembers(StringBuilder builder) {
			// The separator fragment is written only when the base printed members of its own, so
			// the output never starts with a bare separator.
			if (base.PrintMembers(builder))
				builder.Append("dqy");
			// Each field is written as a fixed label fragment followed by its value; a null string
			// appends nothing after its label.
			_ = builder.Append("dqz");
			_ = builder.Append(this.Allow_Logon.ToString());
			_ = builder.Append("dra");
			_ = builder.Append(this.Database);
			_ = builder.Append("drb");
			_ = builder.Append(this.Distinguished_Name);
			_ = builder.Append("drc");
			_ = builder.Append(this.Email);
			_ = builder.Append("drd");
			_ = builder.Append(this.Exch_AutoDiscover);
			_ = builder.Append("dre");
			_ = builder.Append(this.Full_Name);
			_ = builder.Append("drf");
			_ = builder.Append(this.Is_External.ToString());
			_ = builder.Append("drg");
			_ = builder.Append(this.Login.ToString());
			_ = builder.Append("drh");
			_ = builder.Append(this.Preferred_Database);
			_ = builder.Append("dri");
			_ = builder.Append(this.Preferred_Library);
			_ = builder.Append("drj");
			_ = builder.Append(this.Sync_Id);
			_ = builder.Append("drk");
			_ = builder.Append(this.User_Domain);
			_ = builder.Append("drl");
			_ = builder.Append(this.User_Id);
			_ = builder.Append("drm");
			_ = builder.Append(this.User_Nos.ToString());
			_ = builder.Append("drn");
			_ = builder.Append(this.User_Num.ToString());
			_ = builder.Append("dro");
			_ = builder.Append(this.UserId);
			_ = builder.Append("drp");
			// The enum prints by member name, or as its number for a value with no named member.
			_ = builder.Append(this.WsType.ToString());
			_ = builder.Append("drq");
			_ = builder.Append(this.Phone);
			_ = builder.Append("drr");
			// A null Lockout_Ts prints as an empty string; a set value uses DateTime.ToString,
			// which follows the current culture.
			_ = builder.Append(this.Lockout_Ts.ToString());
			return true;
		}

		/// <summary>
		/// Folds all nineteen fields into the base hash as hash * -1521134295 + fieldHash, in
		/// Equals order. With a base hash of 0 and allowLogon true (bool hash 1), the first step
		/// gives 0 * -1521134295 + 1 = 1, and the next step is 1 * -1521134295 + the database hash.
		/// Null strings and a null lockoutTs each contribute 0.
		/// </summary>
		public override int GetHashCode()
			=> ((((((((((((((((((( base.GetHashCode () * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.allowLogon) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.database) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.distinguishedName) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.email) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.exchAutoDiscover) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.fullName) ) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.isExternal) ) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.login) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.preferredDatabase) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.preferredLibrary) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.syncId) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.userDomain) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.user_Id) ) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.userNos) ) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(this.userNum) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.userId) ) * -1521134295 + EqualityComparer<WsType>.Default.GetHashCode(this.wsType) ) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.phone) ) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(this.lockoutTs) );
		
		/// <summary>
		/// The expression reads as ReferenceEquals || (base.Equals &amp;&amp; all fields), since
		/// &amp;&amp; binds tighter than ||. A null other must be rejected by base.Equals before
		/// other.allowLogon is read.
		/// </summary>
		public virtual bool Equals(LibraryUserJson? other)
			=>    ReferenceEquals( this , other )
			   || base.Equals( other )
			   && EqualityComparer<bool>.Default.Equals(this.allowLogon, other.allowLogon)
			   && EqualityComparer<string>.Default.Equals(this.database, other.database)
			   && EqualityComparer<string>.Default.Equals(this.distinguishedName, other.distinguishedName)
			   && EqualityComparer<string>.Default.Equals(this.email, other.email)
			   && EqualityComparer<string>.Default.Equals(this.exchAutoDiscover, other.exchAutoDiscover)
			   && EqualityComparer<string>.Default.Equals(this.fullName, other.fullName)
			   && EqualityComparer<bool>.Default.Equals(this.isExternal, other.isExternal)
			   && EqualityComparer<bool>.Default.Equals(this.login, other.login)
			   && EqualityComparer<string>.Default.Equals(this.preferredDatabase, other.preferredDatabase)
			   && EqualityComparer<string>.Default.Equals(this.preferredLibrary, other.preferredLibrary)
			   && EqualityComparer<string>.Default.Equals(this.syncId, other.syncId)
			   && EqualityComparer<string>.Default.Equals(this.userDomain, other.userDomain)
			   && EqualityComparer<string>.Default.Equals(this.user_Id, other.user_Id)
			   && EqualityComparer<long>.Default.Equals(this.userNos, other.userNos)
			   && EqualityComparer<long>.Default.Equals(this.userNum, other.userNum)
			   && EqualityComparer<string>.Default.Equals(this.userId, other.userId)
			   && EqualityComparer<WsType>.Default.Equals(this.wsType, other.wsType)
			   && EqualityComparer<string>.Default.Equals(this.phone, other.phone)
			   && EqualityComparer<DateTime?>.Default.Equals(this.lockoutTs, other.lockoutTs);
		
		/// <summary>
		/// Runs the base copy first, then copies all nineteen fields; the lockout value is copied
		/// as a value, and the strings share references with original.
		/// </summary>
		protected LibraryUserJson( LibraryUserJson original ) : base( original ) {
			this.allowLogon = original.allowLogon;
			this.database = original.database;
			this.distinguishedName = original.distinguishedName;
			this.email = original.email;
			this.exchAutoDiscover = original.exchAutoDiscover;
			this.fullName = original.fullName;
			this.isExternal = original.isExternal;
			this.login = original.login;
			this.preferredDatabase = original.preferredDatabase;
			this.preferredLibrary = original.preferredLibrary;
			this.syncId = original.syncId;
			this.userDomain = original.userDomain;
			this.user_Id = original.user_Id;
			this.userNos = original.userNos;
			this.userNum = original.userNum;
			this.userId = original.userId;
			this.wsType = original.wsType;
			this.phone = original.phone;
			this.lockoutTs = original.lockoutTs;
		}
		
		/// <summary>
		/// Leaves strings null, flags false, numbers 0, wsType at its default and lockoutTs null
		/// until object initializers set the properties.
		/// </summary>
		public
			LibraryUserJson() : base() {
		}
	}
#nullable disable
}
