/*
 * Holds a user's six access flags, nested under UserJson.Access; any flag that is not set stays
 * false.
 */
using System.Text.Json;

#nullable enable

namespace UniversalMigrator.Connectivity.LeanLaw;

public record UserJsonAccess : JsonRecord
{
	public bool Billing			{ get; init; }
	public bool BillingApprove	{ get; init; }
	public bool Entry			{ get; init; }
	public bool Firm			{ get; init; }
	public bool Include			{ get; init; }
	public bool Setup			{ get; init; }
}
