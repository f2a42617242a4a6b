using CsvHelper;

namespace UniversalMigrator.Extract.EBillity.Agents;

[CsvRecord]
internal partial record ContactCsv : DisplayRecord
{
	public long Contact_Id { get; init; }

	public long Client_Id { get; init; }

	public string? FirstName { get; init; }

	public string? MiddleName { get; init; }

	public string? LastName { get; init; }

	public string? AddressLine1 { get; init; }

	public string? AddressLine2 { get; init; }

	public string? City { get; init; }

	public string? State { get; init; }

	public string? CountryName { get; init; }

	public string? PostalCode { get; init; }

	public string? Email { get; init; }

	public string? HomePhone { get; init; }

	public string? OfficePhone { get; init; }

	public string? Fax { get; init; }

	public string? Mobile { get; init; }

	public long IsActive { get; init; }

	public DateTime InsertedDate { get; init; }

	public DateTime UpdatedDate { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Id.Add(Contact_Id)
		.Data.Add(
			FirstName,
			MiddleName,
			LastName);
}
