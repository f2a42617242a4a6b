/*
 * Records for a security reply: a list of access entries, plus the item's default security and its
 * inherited default security. SecurityEndpoint returns these from both its read and its insert.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.IManageWork {
  public record SecurityJson : JsonRecord {
    #region Properties
    /// <summary>
    /// This is null when the reply has no entry list, which is different from an empty list.
    /// </summary>
    public ImmutableArray<SecurityJsonItem>? Data { get; init; }
    public DefaultSecurity?                  Default_Security { get; init; }
    public DefaultSecurity?                  Inherited_Default_Security { get; init; }
    #endregion
  }

  /// <summary>
  /// Each entry also carries a string key through JsonRecord&lt;string&gt;.
  /// </summary>
  public record SecurityJsonItem : JsonRecord<string> {
    #region Properties
    public AccessLevel   Access_Level { get; init; }
    public UserOrGroup   Type { get; init; }
    #endregion

    /********************************************************************************************************************/
    #region Display
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Postfix.AddExpression(Access_Level);
    #endregion
  }
}
