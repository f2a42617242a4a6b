/*
 * Pairs a user identifier with a role name as a display record that is built through its
 * constructor and taken apart with Deconstruct. It has no query or parser. The two strings are
 * stored as given, with no checks, and equality, hashing and ToString all use both fields after
 * the base members.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace UniversalMigrator.Extract.Winvantage.Legacy
{
	record UserRole : global::System.DisplayRecord
	{
		private readonly global::System.String user_Id;
		private readonly global::System.String user_Role;

		public UserRole(global::System.String User_Id, global::System.String User_Role)
		{
		    this.user_Id = User_Id;
		    this.user_Role = User_Role;
		}

		public global::System.String User_Id
		{
			get => this.user_Id;
			init => this.user_Id = value;
		}

		public global::System.String User_Role
		{
			get => this.user_Role;
			init => this.user_Role = value;
		}

		public override string ToString() {
			StringBuilder builder = new StringBuilder();
			builder.Append("UserRole");
			builder.Append(" { ");
			if (this.PrintMembers(builder))
			{
				builder.Append(' ');
			}
			builder.Append('}');
			return builder.ToString();
		}

		protected override bool PrintMembers(StringBuilder builder) {
		    if (base.PrintMembers(builder))
		    {
		        builder.Append(", ");
		    }
		    builder.Append("User_Id = ");
		    builder.Append(this.User_Id);
		    builder.Append(", User_Role = ");
		    builder.Append(this.User_Role);
		    return true;
		}

		public override int GetHashCode() {
		    return (base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.user_Id)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.user_Role);
		}

		public virtual bool Equals(UserRole? other) {
		    return (object)this == other || base.Equals(other) && EqualityComparer<string>.Default.Equals(this.user_Id, other.user_Id) && EqualityComparer<string>.Default.Equals(this.user_Role, other.user_Role);
		}

		/// <summary>
		/// Copy constructor behind with expressions. It needs no SetsRequiredMembers because
		/// neither property is marked required.
		/// </summary>
		protected UserRole(UserRole original)
		    : base(original)
		{
		    this.user_Id = original.user_Id;
		    this.user_Role = original.user_Role;
		}

		/// <summary>
		/// Returns the fields in constructor order, so "var (id, role) = userRole;" gives User_Id
		/// and then User_Role.
		/// </summary>
		public void Deconstruct(out global::System.String User_Id, out global::System.String User_Role)
		{
		    User_Id = this.User_Id;
		    User_Role = this.User_Role;
		}
    }
}
