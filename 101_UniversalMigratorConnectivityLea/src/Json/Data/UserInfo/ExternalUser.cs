/*
 * Immutable record describing an external user: link status, user type, identity, name, email and
 * a nested Reauthentication record. It adds the email to the base debugger display.
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.UserInfo
{
	public record ExternalUser : JsonRecord
	{
		/// <summary>
		/// String properties start as empty strings, so they are not null unless an initializer
		/// sets them. Reauthentication gets no default and stays null unless set.
		/// </summary>
		public ExternalUser()
		{
			this.UserType = String.Empty;
			this.UserId = String.Empty;
			this.Email = String.Empty;
			this.FirstName = String.Empty;
			this.LastName = String.Empty;
		}

		public bool Linked
		{
			init;
			get;
		}

		public string UserType
		{
			init;
			get;
		}

		public string UserId
		{
			init;
			get;
		}

		public string Email
		{
			init;
			get;
		}

		public string FirstName
		{
			init;
			get;
		}

		public string LastName
		{
			init;
			get;
		}

		public Reauthentication Reauthentication
		{
			init;
			get;
		}

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// Builds on the base display instead of replacing it, adding only Email.
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Email);
		}
	}
}
