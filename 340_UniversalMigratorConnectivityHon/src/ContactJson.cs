using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Honeybook
{
	/// <summary>
	/// Represents a JSON container object containing contact information.
	/// </summary>
	public record ContactJson : JsonBase
	{
		/// <summary>
		/// The first name of the contact person.
		/// </summary>
		public string First_Name { get; init; }
		
		/// <summary>
		/// The last name of the contact person.
		/// </summary>
		public string Last_Name { get; init; }
		
		/// <summary>
		/// The email of the contact person.
		/// </summary>
		public string Email { get; init; }
		
		/// <summary>
		/// The client ID.
		/// </summary>
		public string Client_Id { get; init; }
		
		/// <summary>
		/// The vendor ID.
		/// </summary>
		public string Vendor_Id { get; init; }
		
		/// <summary>
		/// The initials of the contact person.
		/// </summary>
		public string Initials { get; init; }
		
		/// <summary>
		/// The job title of the contact person.
		/// </summary>
		public string Job_Title { get; init; }
		
		/// <summary>
		/// The company name.
		/// </summary>
		public string Company_Name { get; init; }
		
		/// <summary>
		/// The phone number.
		/// </summary>
		public string Phone_Number { get; init; }
		
		/// <summary>
		/// The website URL.
		/// </summary>
		public string Website_Url { get; init; }
		
		/// <summary>
		/// The notes.
		/// </summary>
		public string Notes { get; init; }
		
		/// <summary>
		/// the Instagram username.
		/// </summary>
		public string Instagram { get; init; }
		
		/// <summary>
		/// The Twitter username.
		/// </summary>
		public string Twitter { get; init; }

		/// <summary>
		/// The LinkedIn Personal URL.
		/// </summary>
		public string LinkedIn_Personal { get; init; }
		
		/// <summary>
		/// The Linked In Business URL.
		/// </summary>
		public string LinkedIn_Business { get; init; }

		/// <inheritdoc />
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// The cast to IEnumerable<string> makes the call take the sequence overload and add
			// both names as a sequence, rather than passing the array as a single value. First
			// name comes before last name, and either may be null when the export omits it. Email,
			// client and vendor ids, contact details and social links stay out of the summary, so
			// contacts sharing a name can only be told apart by opening them.
			return base.GetDebuggerDisplayBuilder(Builder)
			           .Data.Add((IEnumerable<string>)new[] { First_Name, Last_Name });
		}
	}
}
