using System.Linq.Expressions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Galnonix;

// GetOrThrow and GetIfPresentOrThrow with one key expression are in the store
// (StorageAccessExtensions_Class).

/// <summary>
/// Texts the loaders put together.
/// </summary>
internal static class Constants
{
	/// <summary>
	/// Starts the name of a new timekeeper's fee account, which goes on with the timekeeper's code.
	/// </summary>
	public const string TimeAndFeeDefaultFeeNamePrefix = "Fees - ";
}
