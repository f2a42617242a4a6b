/*
 * Exposes static category constants taken from the migration settings, plus the required set of
 * API client results from which the conversion path picks its client and user.
 */
namespace UniversalMigrator.Extract.NetDocuments;

internal abstract partial class Agent<TJson, TOptions>
	where TJson : class
	where TOptions : class
{
	public static string NullParentCategoryDescription { get; } = MigrationsNetDocuments.NullParentCategoryDescription;
	public static string NullParentCategoryKey { get; } = MigrationsNetDocuments.NullParentCategoryDescription;
	public static string NullParentCategoryNumber { get; } = MigrationsNetDocuments.NullParentCategoryNumber;

	#region SubClasses

	/// <summary>
	/// Set only at initialization, and readable only by subclasses through the protected getter.
	/// </summary>
	public required ApiClientInfoResults ApiClients { protected get; init; }

	#endregion
}
