/*
 * Holds one invoice as an immutable record, tied to a matter and a client by string ids.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CosmoLex;

[JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.Unspecified, WriteIndented = true, IndentSize = 2)]
public record InvoiceJson : JsonBase<string>
{
	public string InvoiceNumber { get; init; }

	/// <summary>
	/// Amount and balance use decimal rather than floating point, and both dates are non-nullable.
	/// </summary>
	public decimal InvoiceAmount { get; init; }

	public decimal InvoiceBalance { get; init; }

	public DateTime InvoiceDate { get; init; }

	public DateTime DueDate { get; init; }

	public string Description { get; init; }

	public string MatterId { get; init; }

	public string ClientId { get; init; }
}
