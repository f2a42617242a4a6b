/*
 * Holds one client account type as init-only data whose string key comes from its generic base;
 * string properties start as null despite their non-nullable type.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.FirmCentral.ClientAccountTypes
{
	/// <inheritdoc/>
	public record ClientAccountTypeJson : JsonBase<string>, IEquatable<ClientAccountTypeJson>
	{
		public string SystemCode { get; init; } = default!;
		public string Description { get; init; } = default!;
		/// <summary>
		/// Both flags start as false, so an unset flag cannot be told apart from an explicit false.
		/// </summary>
		public bool IsDefault { get; init; } = default!;
		public bool IsActive { get; init; } = default!;
		public string BankAccountId { get; init; } = default!;
		public string ValidatingGroupName { get; init; } = default!;
		public string ValidatingRuleSetId { get; init; } = default!;
	}
}
