/*
 * Records that hold the JSON reply describing the signed-in user, the service versions, the work
 * area with its libraries, the region, the auth status and the DMS version. Each record extends
 * JsonRecord, and some override the debugger display to show a key field. All properties are
 * init-only, so a deserialized reply is read-only afterwards. UserEndpoint reads the user's
 * customer id and id from this reply.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.IManageWork {
  public record ApiJson : JsonRecord {
    #region Properties
    /// <summary>
    /// User is declared non-nullable but initialized to null!, so the compiler never checks that it
    /// was set, and GetCurrentUserAsync reads it with ?. anyway.
    /// </summary>
    public ApiJsonUser                       User { get; init; } = null!;
    /// <summary>
    /// The nullable wrapper leaves an absent list as null rather than a default ImmutableArray,
    /// which throws when enumerated.
    /// </summary>
    public ImmutableArray<ApiJsonVersion>?   Versions { get; init; }
    public ApiJsonWork?                      Work { get; init; }
    public string?                           Region { get; init; }
    public string?                           Auth_Status { get; init; }
    public string?                           Dms_Version { get; init; }
    #endregion
    /********************************************************************************************************************/
    #region Display
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Auth_Status);
    #endregion
  }

  public record ApiJsonWork : JsonRecord {
    #region Properties
    public string?                               Preferred_Library { get; init; }
    public ImmutableArray<ApiJsonWorkLibrary>?   Libraries { get; init; }
    #endregion
    /********************************************************************************************************************/
    #region Display
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(Preferred_Library);
    #endregion
  }

  public record ApiJsonWorkLibrary : JsonRecord {
    #region Properties
    public string?  Alias { get; init; }
    /// <summary>
    /// A library without this flag reads as not hidden, because bool defaults to false.
    /// </summary>
    public bool     Is_Hidden { get; init; }
    public string?  Region { get; init; }
    public string?  Type { get; init; }
    #endregion
  }

  public record ApiJsonVersion : JsonRecord {
    #region Properties
    public string? Name { get; init; }
    public string? Version { get; init; }
    public string? Url { get; init; }
    #endregion
    /********************************************************************************************************************/
    #region Display
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Url);
    #endregion
  }
}
