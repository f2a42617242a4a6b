/*
 * Holds a person or entity record from JSON, covering identity, birth and death data, alias names,
 * an address and content flags. The debugger display shows only FullName.
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik
{
	public record NameJson : JsonRecord<string>
	{
		public string Gender { get; init; }
		public string SSN { get; init; }
		public bool Deceased { get; init; }
		/// <summary>
		/// The date fields and Age are nullable, so values that are absent stay null rather than a
		/// default.
		/// </summary>
		public DateTime? DateOfBirth { get; init; }
		public DateTime? DateOfDeath { get; init; }
		public string FederalId { get; init; }
		public string BarNumber { get; init; }
		public long? Age { get; init; }
		public string FirstName { get; init; }
		public string LastName { get; init; }
		public string MiddleName { get; init; }
		public string AKAFirstName { get; init; }
		public string AKALastName { get; init; }
		public TitleReferenceJson Prefix { get; init; }
		public TitleReferenceJson Suffix { get; init; }
		/// <summary>
		/// IdCode uses the base record type, so it keeps only what JsonRecord&lt;string&gt;
		/// defines.
		/// </summary>
		public JsonRecord<string> IdCode { get; init; }
		/// <summary>
		/// BatchNumber is typed as object, so its shape is not fixed here; BillingRate is the same.
		/// </summary>
		public object BatchNumber { get; init; }
		public string AlternateId { get; init; }
		public long ReferenceID { get; init; }
		public string FullName { get; init; }
		public string AKAFullName { get; init; }
		public string Address1 { get; init; }
		public string Address2 { get; init; }
		public string City { get; init; }
		public string State { get; init; }
		public string ZipCode { get; init; }
		public bool IsProvider { get; init; }
		public bool HasNotes { get; init; }
		public bool HasDocuments { get; init; }
		public bool HasPicture { get; init; }
		public object BillingRate { get; init; }
		public bool IsPerson { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// Shows FullName as it stands; FirstName and LastName are not joined here.
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullName);
		}
	}
}
