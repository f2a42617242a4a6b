using System;
using System.ComponentModel;
using CsvHelper;

namespace UniversalMigrator.Extract.EBillity.Agents;

/// <summary>
/// Portable csv record <see cref="ClientCsv"/>.
/// </summary>
[CsvRecord]
internal partial record ClientCsv : DisplayRecord
{
	/// <summary>
	/// Gets the Client_Id.
	/// </summary>
	/// <param name="Client_Id">Client_Id.</param>
	[CsvHeader("Client_Id")]
	public required long Client_Id { get; init; }

	/// <summary>
	/// Gets the CustomClient_Id.
	/// </summary>
	/// <param name="CustomClient_Id">CustomClient_Id.</param>
	[CsvHeader("CustomClient_Id")]
	public required string? CustomClient_Id { get; init; }

	/// <summary>
	/// Gets the ClientType.
	/// </summary>
	/// <param name="ClientType">ClientType.</param>
	[CsvHeader("ClientType")]
	public required string? ClientType { get; init; }

	/// <summary>
	/// Gets the FirstName.
	/// </summary>
	/// <param name="FirstName">FirstName.</param>
	[CsvHeader("FirstName")]
	public required string? FirstName { get; init; }

	/// <summary>
	/// Gets the MiddleName.
	/// </summary>
	/// <param name="MiddleName">MiddleName.</param>
	[CsvHeader("MiddleName")]
	public required string? MiddleName { get; init; }

	/// <summary>
	/// Gets the LastName.
	/// </summary>
	/// <param name="LastName">LastName.</param>
	[CsvHeader("LastName")]
	public required string? LastName { get; init; }

	/// <summary>
	/// Gets the ClientName.
	/// </summary>
	/// <param name="ClientName">ClientName.</param>
	[CsvHeader("ClientName")]
	public required string? ClientName { get; init; }

	/// <summary>
	/// Gets the AddressLine1.
	/// </summary>
	/// <param name="AddressLine1">AddressLine1.</param>
	[CsvHeader("AddressLine1")]
	public required string? AddressLine1 { get; init; }

	/// <summary>
	/// Gets the AddressLine2.
	/// </summary>
	/// <param name="AddressLine2">AddressLine2.</param>
	[CsvHeader("AddressLine2")]
	public required string? AddressLine2 { get; init; }

	/// <summary>
	/// Gets the City.
	/// </summary>
	/// <param name="City">City.</param>
	[CsvHeader("City")]
	public required string? City { get; init; }

	/// <summary>
	/// Gets the State.
	/// </summary>
	/// <param name="State">State.</param>
	[CsvHeader("State")]
	public required string? State { get; init; }

	/// <summary>
	/// Gets the CountryName.
	/// </summary>
	/// <param name="CountryName">CountryName.</param>
	[CsvHeader("CountryName")]
	public required string? CountryName { get; init; }

	/// <summary>
	/// Gets the PostalCode.
	/// </summary>
	/// <param name="PostalCode">PostalCode.</param>
	[CsvHeader("PostalCode")]
	public required string? PostalCode { get; init; }

	/// <summary>
	/// Gets the CreditLimit.
	/// </summary>
	/// <param name="CreditLimit">CreditLimit.</param>
	[CsvHeader("CreditLimit")]
	public required string? CreditLimit { get; init; }

	/// <summary>
	/// Gets the CurrencyName.
	/// </summary>
	/// <param name="CurrencyName">CurrencyName.</param>
	[CsvHeader("CurrencyName")]
	public required string? CurrencyName { get; init; }

	/// <summary>
	/// Gets the Email.
	/// </summary>
	/// <param name="Email">Email.</param>
	[CsvHeader("Email")]
	public required string? Email { get; init; }

	/// <summary>
	/// Gets the Phone.
	/// </summary>
	/// <param name="Phone">Phone.</param>
	[CsvHeader("Phone")]
	public required string? Phone { get; init; }

	/// <summary>
	/// Gets the Fax.
	/// </summary>
	/// <param name="Fax">Fax.</param>
	[CsvHeader("Fax")]
	public required string? Fax { get; init; }

	/// <summary>
	/// Gets the Mobile.
	/// </summary>
	/// <param name="Mobile">Mobile.</param>
	[CsvHeader("Mobile")]
	public required string? Mobile { get; init; }

	/// <summary>
	/// Gets the OpeningBalance.
	/// </summary>
	/// <param name="OpeningBalance">OpeningBalance.</param>
	[CsvHeader("OpeningBalance")]
	public required string? OpeningBalance { get; init; }

	/// <summary>
	/// Gets the OpeningBal_Description.
	/// </summary>
	/// <param name="OpeningBal_Description">OpeningBal_Description.</param>
	[CsvHeader("OpeningBal_Description")]
	public required string? OpeningBal_Description { get; init; }

	/// <summary>
	/// Gets the AccountManager.
	/// </summary>
	/// <param name="AccountManager">AccountManager.</param>
	[CsvHeader("AccountManager")]
	public required string? AccountManager { get; init; }

	/// <summary>
	/// Gets the IsActive.
	/// </summary>
	/// <param name="IsActive">IsActive.</param>
	[CsvHeader("IsActive")]
	public required long IsActive { get; init; }

	/// <summary>
	/// Gets the InsertedDate.
	/// </summary>
	/// <param name="InsertedDate">InsertedDate.</param>
	[CsvHeader("InsertedDate")]
	public required DateTime InsertedDate { get; init; }

	/// <summary>
	/// Gets the UpdatedDate.
	/// </summary>
	/// <param name="UpdatedDate">UpdatedDate.</param>
	[CsvHeader("UpdatedDate")]
	public required DateTime UpdatedDate { get; init; }

	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Id.Add(Client_Id).Data.Add(ClientName);
}
