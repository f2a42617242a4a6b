/*
 * Carries the list of linked site databases returned for initialisation.
 */
using System.Collections.Immutable;
using System.Runtime;

namespace UniversalMigrator.Connectivity.IManageWork;

public record InitJson : DisplayRecord
{
	#region Properties

	/// <summary>
	/// The nullable wrapper lets a list that was never set, which is null, be told apart from an
	/// empty one.
	/// </summary>
	public ImmutableArray<InitJsonDatabase>? Linksite_Databases { get; init; }

	#endregion
}
