/*
 * Base agent for activity packets that gives subclasses lookup maps for users and matters plus
 * three task code caches, all supplied at construction. Its plan query is narrowed to billed or
 * unbilled activity as the options select.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Galnonix.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using System.Linq;

namespace UniversalMigrator.Inject.Galnonix.Agents;

internal abstract class ActivityBaseAgent<TPacket, TJson, TOptions> 
  : Agent<TPacket, string, TJson, TOptions>
  where TPacket : ActivityPacket, new()
  where TJson : class, IHasId<string>
  where TOptions : ActivityEngineOption
{
  #region == properties ==

  #region -- Users --

  /// <summary>
  /// Required at construction and readable only from subclasses, like every other property in this
  /// region.
  /// </summary>
  public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }

  #endregion
  #region -- Matters --

  public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }

  #endregion
  #region -- Task Codes --

  public required UniversalMigrator.Common.Galnonix.Agents.TaskCodeApiCache TaskCodes { protected get; init; }

  public required TaskCodeApiCache_Billable TaskCodes_Billable { protected get; init; }

  public required TaskCodeApiCache_NonBillable TaskCodes_NonBillable { protected get; init; }

  #endregion
  #endregion

  /// <summary>
  /// Makes no change to the base limit on concurrent groups.
  /// </summary>
  protected override int Maximum_Concurrent_Groups()
  {
    return base.Maximum_Concurrent_Groups();
  }

  protected override IQueryable<Frame<TPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TPacket>> DbSet)
  {
    // The base filter runs first, and WhereActivityIs then narrows its result using the billed and
    // unbilled switches read from Options.
    return base.ActionPlanBuilder_ApplyFilter(DbSet).WhereActivityIs<TPacket>(Options.Includes_Billed(), Options.Includes_Unbilled());
  }
}
