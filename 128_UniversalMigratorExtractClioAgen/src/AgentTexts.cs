namespace UniversalMigrator.Extract.Clio.Agents;

// The texts, id parts and exceptions that the agents name and that no other part holds; each gives
// what its callers show it stands for.

/// <summary>
/// The text a missing value takes: none.
/// </summary>
static class Coalesce
{
	public static string String() => string.Empty;
}

/// <summary>
/// The string helpers' empty text.
/// </summary>
static class SH
{
	public static string Empty => string.Empty;
}

/// <summary>
/// The empty text that a missing name or description is promoted to, left untrimmed.
/// </summary>
static class UntrimmedTextPromoter
{
	public static string Empty => string.Empty;
}

/// <summary>
/// The answer still to be given: no text.
/// </summary>
static class TODO
{
	public static string ANSWER => string.Empty;
}

/// <summary>
/// The texts that stand in for a missing value.
/// </summary>
static class Errors
{
	public static string Unassigned => "Unassigned";
}

/// <summary>
/// The descriptions of records the extraction makes itself.
/// </summary>
static class S
{
	public static string AccountAutoCreatedDescription => "Account created automatically for the trust balance";
}

/// <summary>
/// The subject of a record that has no name.
/// </summary>
static class Res
{
	public static string Untitled() => "Untitled";
}

/// <summary>
/// The id parts and roles of the custom object instance links.
/// </summary>
static class WebConfig
{
	public static string Cl_CustomObjectInstanceRelatedContact => "RelatedContact";

	public static string Cl_CustomObjectInstanceRelatedContactRole => "Medical Provider";

	public static string Cl_CustomObjectInstanceRelatedMatter => "RelatedMatter";
}

/// <summary>
/// The id prefixes of the records made for a matter's custom rates.
/// </summary>
static class EntityIds
{
	public static string RateClass => nameof(RateClass);

	public static string RateClassParticipatingUser => nameof(RateClassParticipatingUser);
}

/// <summary>
/// The kind of a payment received on an invoice.
/// </summary>
static class PaymentPacketKinds
{
	public static string Payment => nameof(Payment);
}

/// <summary>
/// A required text of the service's record is empty.
/// </summary>
class EmptyArgumentException() : ArgumentException("A required value is empty.");

/// <summary>
/// A required member of the service's record is null.
/// </summary>
class NullException(object? Record) : ArgumentNullException(null, $"A required value of {Record?.GetType().Name} is null.");

/// <summary>
/// A record lacks a member the extraction needs.
/// </summary>
class MissingEntityException() : Exception("A required value is missing.");
