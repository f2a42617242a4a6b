/*
 * Abstract base holding the flags and display order common to both matter stage levels, so the two
 * records share one shape.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeadDocket;

public abstract record MatterStageJsonBase : JsonRecord<long>
{
  public long DisplayOrder
  {
    get;
    init;
  }

  /// <summary>
  /// Plain bools, so a field absent from the JSON leaves false.
  /// </summary>
  public bool IsClosed
  {
    get;
    init;
  }

  public bool IsCurrentClient
  {
    get;
    init;
  }

  public bool IsIncludedInSearch
  {
    get;
    init;
  }

  public bool IsResolved
  {
    get;
    init;
  }

  public bool IsValueEnabled
  {
    get;
    init;
  }

  public bool IsWanted
  {
    get;
    init;
  }

  public bool IsOnDashboard
  {
    get;
    init;
  }

  public bool IsScheduleable
  {
    get;
    init;
  }
}
