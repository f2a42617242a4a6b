/*
 * Holds a summary of one contact, either a person or a company, with its names, emails, phones,
 * web, address, notes and picture as optional strings.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record ContactSummaryJson : JsonRecord<long>
{
	/// <summary>
	/// Uid and ContactType are required, so System.Text.Json rejects any payload that lacks either
	/// one.
	/// </summary>
	public required string Uid { get; init; }

	public required PersonOrCompanyType ContactType { get; init; }

	public string? Name { get; init; }

	public string? FirstName { get; init; }

	public string? LastName { get; init; }

	public string? MiddleName { get; init; }

	public string? EmailPrimary { get; init; }

	public string? EmailOther { get; init; }

	public string? Email { get; init; }

	public string? CompanyName { get; init; }

	public string? BusinessPhone { get; init; }

	public string? HomePhone { get; init; }

	public string? FaxPhone { get; init; }

	public string? MobilePhone { get; init; }

	public string? PhoneNumber { get; init; }

	public string? PhoneNumberPrimary { get; init; }

	public string? Web { get; init; }

	public string? Address { get; init; }

	public string? Address2 { get; init; }

	public string? City { get; init; }

	public string? State { get; init; }

	public string? Zip { get; init; }

	public string? Notes { get; init; }

	public string? Picture { get; init; }

	/// <summary>
	/// PageCount is not nullable, so it reads as 0 when the payload leaves it out.
	/// </summary>
	public long PageCount { get; init; }
}
