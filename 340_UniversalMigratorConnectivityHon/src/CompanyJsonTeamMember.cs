using System;

namespace UniversalMigrator.Connectivity.Honeybook
{
	/// <summary>
	/// Represents a JSON container object.
	/// </summary>
	public record CompanyJsonTeamMember : JsonBase
	{
		/// <summary>
		/// A Email property.
		/// </summary>
		public string Email { get; init; }

		/// <summary>
		/// A Full_Name property.
		/// </summary>
		public string Full_Name { get; init; }

		/// <summary>
		/// A Is_Disabled property.
		/// </summary>
		public bool Is_Disabled { get; init; }

		/// <summary>
		/// A System_User_Type property.
		/// </summary>
		public string System_User_Type { get; init; }

		/// <summary>
		/// A Phone_Number property.
		/// </summary>
		public string Phone_Number { get; init; }

		/// <summary>
		/// A Address property.
		/// </summary>
		public string Address { get; init; }

		/// <summary>
		/// A Initials property.
		/// </summary>
		public string Initials { get; init; }

		/// <summary>
		/// A Job_Title property.
		/// </summary>
		public string Job_Title { get; init; }

		/// <summary>
		/// A Created_At property.
		/// </summary>
		public DateTimeOffset? Created_At { get; init; }

		/// <inheritdoc />
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// The email goes in as data and the full name as a postfix, so a member with no email
			// still shows by name. Disabled state, user type and creation time are left out of the
			// summary.
			return base.GetDebuggerDisplayBuilder(Builder)
			           .Data.Add(Email)
			                .Postfix.Add(Full_Name);
		}
	}
}
