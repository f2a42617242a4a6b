/*
 * Reads rows of the dbo.[user] table into immutable User records. ListAsync builds a SELECT *
 * query and hands it, with the private Parser, to LegacyParser.ListAsync, which returns the async
 * sequence. Parser maps one row's lower-case columns onto the required members, partly through the
 * shared extension readers in __DataReaderExtensions. Equals and GetHashCode first defer to the
 * base record and then compare or combine each member in declaration order. ToString and
 * PrintMembers print the members in that same order, and the copy constructor backs
 * with-expressions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Affinity.Legacy
{
	/// <summary>Represents a row in the 'user' table.</summary>
	/// <remarks>Position: 86, Affinity: Data.</remarks>
	internal record User : LegacyRecord<Int64>
	{
		/// <remarks>Position: 1, Affinity: Data.</remarks>
		public required Boolean IsActive {
			// Set from the 'active' column through the Active extension, which reads it with
			// ParseBoolYN.
			get;
			init;
		}
		
		/// <remarks>Position: 2, Affinity: Data.</remarks>
		public required String? Password {
			// Read from the column named 'passwd'; the property name and the column name differ.
			get;
			init;
		}
		
		/// <remarks>Position: 3, Affinity: Data.</remarks>
		public required String? ReferenceCode {
			get;
			init;
		}
		
		/// <remarks>Position: 4, Affinity: Data.</remarks>
		public required String? Name {
			// Name is the value GetDebuggerDisplayBuilder adds after the base display data.
			get;
			init;
		}
		
		/// <remarks>Position: 5, Affinity: Data.</remarks>
		public required String? Phone {
			get;
			init;
		}
		
		/// <remarks>Position: 6, Affinity: Data.</remarks>
		public required String? Type {
			get;
			init;
		}
		
		/// <remarks>Position: 7, Affinity: Data.</remarks>
		public required String? Department {
			get;
			init;
		}
		
		/// <remarks>Position: 8, Affinity: Data.</remarks>
		public required Int64? ContactId {
			// Nullable because Parser passes the parsed 'contactid' long through DefaultIsNull(0)
			// before storing it.
			get;
			init;
		}
		
		/// <remarks>Position: 9, Affinity: Data.</remarks>
		public required String? UserName {
			get;
			init;
		}
		
		/// <remarks>Position: 10, Affinity: Data.</remarks>
		public required String? Updated_By_UserReferenceCode {
			// Filled by the ModBy extension from the 'modby' column, which is a plain
			// TryParseString read.
			get;
			init;
		}
		
		/// <remarks>Position: 11, Affinity: Data.</remarks>
		public required DateTime? Updated_At {
			// Filled by Mod_Date from 'mod_date', which uses ParseDateTime followed by OldIsNull
			// and so yields a nullable value.
			get;
			init;
		}

		/// <summary>
		/// Appends Name to the builder returned by the base, so the debugger shows the base
		/// record's data first and the name last.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);

		/// <summary>
		/// Builds one User from the current row of the reader context. Every required member must
		/// be set in this initializer, or the code does not compile. Several column names differ
		/// from the property names: userid feeds Id, passwd feeds Password, mod_date feeds
		/// Updated_At, and modby feeds Updated_By_UserReferenceCode.
		/// </summary>
		private static User Parser(DataReaderParserContext Context)
		{
			return new User
			{
				Id = Context.TryParseLong("userid"),
				IsActive = Context.Active("active"),
				ReferenceCode = Context.TryParseString("referencecode"),
				Name = Context.TryParseString("name"),
				Phone = Context.TryParseString("phone"),
				Password = Context.TryParseString("passwd"),
				Type = Context.TryParseString("type"),
				Department = Context.TryParseString("department"),
				UserName = Context.TryParseString("username"),
				ContactId = Context.TryParseLong("contactid").DefaultIsNull(0),
				Updated_At = Context.Mod_Date("mod_date"),
				Updated_By_UserReferenceCode = Context.ModBy("modby"),
			};
		}

		/// <summary>
		/// Returns every row of the user table as User records. The token, which defaults to none,
		/// goes to LegacyParser.ListAsync together with Parser and the query.
		/// </summary>
		public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			const string TableName = "user";
			// The table name is bracketed because USER is a reserved word in T-SQL, and the dbo
			// schema is fixed in the query text.
			var SqlQuery = $"SELECT * FROM dbo.[{TableName}]";
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
		}

		/// <summary>Prints all the members of this record in a human-readable format.</summary>
		public override String ToString()
		{
			// Produces text such as "User { <base members>, IsActive = True, Password = ...,
			// Updated_At = ... }", with the members in declaration order.
			var Builder = new global::System.Text.StringBuilder();
			Builder.Append("User");
			Builder.Append(" { ");
			// The space before the closing brace is added only when PrintMembers reports that it
			// wrote members.
			if (PrintMembers(Builder))
				Builder.Append(' ');
			Builder.Append('}');
			return Builder.ToString();
		}

		protected override Boolean PrintMembers(StringBuilder builder)
		{
			// The comma is added only when the base wrote members, so the list never starts with a
			// stray separator.
			if (base.PrintMembers(builder))
				builder.Append(", ");
			builder.Append("IsActive = ");
			// Value-type members are printed with ToString, while strings are cast to object, so a
			// null string appends nothing after the "=".
			builder.Append(IsActive.ToString());
			builder.Append(", ");
			builder.Append("Password = ");
			builder.Append((Object?)Password);
			builder.Append(", ");
			builder.Append("ReferenceCode = ");
			builder.Append((Object?)ReferenceCode);
			builder.Append(", ");
			builder.Append("Name = ");
			builder.Append((Object?)Name);
			builder.Append(", ");
			builder.Append("Phone = ");
			builder.Append((Object?)Phone);
			builder.Append(", ");
			builder.Append("Type = ");
			builder.Append((Object?)Type);
			builder.Append(", ");
			builder.Append("Department = ");
			builder.Append((Object?)Department);
			builder.Append(", ");
			builder.Append("ContactId = ");
			// When ContactId is null, Nullable.ToString returns an empty string, so nothing
			// follows "ContactId = ".
			builder.Append(ContactId.ToString());
			builder.Append(", ");
			builder.Append("UserName = ");
			builder.Append((Object?)UserName);
			builder.Append(", ");
			builder.Append("Updated_By_UserReferenceCode = ");
			builder.Append((Object?)Updated_By_UserReferenceCode);
			builder.Append(", ");
			builder.Append("Updated_At = ");
			// A null Updated_At also prints as empty; otherwise the DateTime is formatted with the
			// current culture.
			builder.Append(Updated_At.ToString());
			// Returns true because members were always written above, which tells ToString to add
			// the trailing space.
			return true;
		}

		/// <summary>Returns a hash code representing the current object using the <see cref="EqualityContract"/> type, <see cref="IsActive"/>, <see cref="Password"/>, <see cref="ReferenceCode"/>, <see cref="Name"/>, <see cref="Phone"/>, <see cref="Type"/>, <see cref="Department"/>, <see cref="ContactId"/>, <see cref="UserName"/>, <see cref="Updated_By_UserReferenceCode"/> and <see cref="Updated_At"/> fields.</summary>
		/// <returns>The hash code of this object.</returns>
		public override Int32 GetHashCode()
			=> ((((((((((base.GetHashCode() * -1521134295
				+ global::System.Collections.Generic.EqualityComparer<System.Boolean>.Default.GetHashCode(IsActive)) * -1521134295
				+ global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Password!)) * -1521134295
				+ global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(ReferenceCode!)) * -1521134295
				+ global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Name!)) * -1521134295
				+ global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Phone!)) * -1521134295
				+ global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Type!)) * -1521134295
				+ global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Department!)) * -1521134295
				+ global::System.Collections.Generic.EqualityComparer<System.Nullable<System.Int64>>.Default.GetHashCode(ContactId)) * -1521134295
				+ global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(UserName!)) * -1521134295
				+ global::System.Collections.Generic.EqualityComparer<System.String>.Default.GetHashCode(Updated_By_UserReferenceCode!)) * -1521134295
				+ global::System.Collections.Generic.EqualityComparer<System.Nullable<System.DateTime>>.Default.GetHashCode(Updated_At);


		/// <summary>Check two instances of this object for value equality.</summary>
		/// <returns><see langword="true"/> if the objects have identical values, otherwise <see langword="false"/>.</returns>
		public virtual Boolean Equals(User? other)
			=> (Object)this == other || (base.Equals(other) && global::System.Collections.Generic.EqualityComparer<System.Boolean>.Default.Equals(IsActive, other.IsActive) && global::System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(Password, other.Password) && global::System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(ReferenceCode, other.ReferenceCode) && global::System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(Name, other.Name) && global::System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(Phone, other.Phone) && global::System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(Type, other.Type) && global::System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(Department, other.Department) && global::System.Collections.Generic.EqualityComparer<System.Nullable<System.Int64>>.Default.Equals(ContactId, other.ContactId) && global::System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(UserName, other.UserName) && global::System.Collections.Generic.EqualityComparer<System.String>.Default.Equals(Updated_By_UserReferenceCode, other.Updated_By_UserReferenceCode) && global::System.Collections.Generic.EqualityComparer<System.Nullable<System.DateTime>>.Default.Equals(Updated_At, other.Updated_At));


		/// <summary>A record deriving from <see cref="User"/> must declare a copy-constructor that delegates to its base, i.e. must call its base's copy-constructor, e.g.
		/// <code>protected User(User original) : base(original) { }</code>
		/// </summary>
		/// <param name="original">The instance being copied.</param>
		[global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
		protected User(User original) : base(original)
		{
			// Copies each member one by one. Any new property added to User must also be copied
			// here and added to PrintMembers, Equals and GetHashCode. Otherwise with-expressions
			// would drop it and equality would ignore it.
			this.IsActive = original.IsActive;
			this.Password = original.Password;
			this.ReferenceCode = original.ReferenceCode;
			this.Name = original.Name;
			this.Phone = original.Phone;
			this.Type = original.Type;
			this.Department = original.Department;
			this.ContactId = original.ContactId;
			this.UserName = original.UserName;
			this.Updated_By_UserReferenceCode = original.Updated_By_UserReferenceCode;
			this.Updated_At = original.Updated_At;
		}
	}
}
