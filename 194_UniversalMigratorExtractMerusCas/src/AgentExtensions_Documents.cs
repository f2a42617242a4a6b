namespace UniversalMigrator.Extract.MerusCase.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.MerusCase.Caching;

internal class AgentExtensions_Documents : DisplayClass
{
	/// <summary>
	/// Includes are readable only from this class and subclasses and must be set at construction.
	/// </summary>
	public required Include_DocumentFile              Include_DocumentFile              { protected get; init; }
	public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }
	public required Include_DocumentContent_CachePath Include_DocumentContent           { protected get; init; }
	public required Include_DocumentFileNote          Include_DocumentFileNote          { protected get; init; }

	/// <summary>
	/// Note and content includes are not checked here; documents count as enabled when either the
	/// file or latest-version include is on.
	/// </summary>
	public  bool    IsEnabled()                            => Include_DocumentFile.IsEnabled()
	                                                       || Include_DocumentFileVersion_Latest.IsEnabled();

	public required ActivityTypeListApiCache          ActivityTypes                     { protected get; init; }
}
