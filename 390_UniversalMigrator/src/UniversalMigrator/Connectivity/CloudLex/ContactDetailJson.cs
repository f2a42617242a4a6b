using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.CloudLex;

/// <summary>
/// A contact with its names, numbers, addresses and audit stamps. Dates come as Unix seconds and
/// the audit users as their ids; Deleted is 1 for a deleted contact.
/// </summary>
public record ContactDetailJson : ContactRefJson
{
	public string? Type { get; init; }
	public string? Salutation { get; init; }
	public string? First_Name { get; init; }
	public string? Middle_Name { get; init; }
	public string? Last_Name { get; init; }
	public string? Suffix { get; init; }
	public string? Company { get; init; }
	public string? Specialty { get; init; }
	public string? Ssn { get; init; }
	public long? Date_Of_Birth { get; init; }
	public string? Email_Ids { get; init; }
	public string? Website { get; init; }
	public string? Note { get; init; }
	public ImmutableArray<PhoneNumberJson>? Phone { get; init; }
	public ImmutableArray<FaxNumberJson>? Fax_Number { get; init; }
	public ImmutableArray<PostalAddressJson>? Address { get; init; }
	public long? Deleted { get; init; }
	public long? Created_Date { get; init; }
	public long? Created_By { get; init; }
	public long? Updated_Date { get; init; }
	public long? Updated_By { get; init; }
	public long? Deleted_Date { get; init; }
	public long? Deleted_By { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(First_Name, Middle_Name, Last_Name);
}
