// The text of this table is not in this repository.
// The account-scoped id helpers that the contact email, phone and postal address agents import.
namespace Membership;

/// <summary>
/// The account whose id begins the ids of the contact address records.
/// </summary>
internal static class Account
{
	internal static class Slider
	{
		/// <summary>
		/// The text of this accessor is not in this repository: it gives string.Empty, which the
		/// aggregate id keeps as an empty first part (the link id keeps the ids apart).
		/// </summary>
		public static string AccountId() => string.Empty;
	}
}

/// <summary>
/// Imported with <c>using static</c> by the address agents; the id helpers they call
/// (AggregateId, FromContact) come from UniversalMigrator.Storage.
/// </summary>
internal static class IdExtensions
{
}
