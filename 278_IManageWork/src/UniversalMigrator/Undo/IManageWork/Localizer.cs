/*
 * Supplies display names for agent types by filling the dictionary that `OutputLocalizer` asks for
 * through `CreateFriendlyTypeNames`.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Common.IManageWork.Agents;

namespace UniversalMigrator.Undo.IManageWork;

internal class Localizer : OutputLocalizer
{
  /// <summary>
  /// Only four agent types get a name here. `RefreshTokenAuthenticationAgent`,
  /// `ScopeResolverAgent`, the undo agents and the other agents that `MigrationEngine` invokes have
  /// no entry in this map.
  /// </summary>
  protected override IDictionary<Type, String> CreateFriendlyTypeNames() => new Dictionary<Type, String>
                                                                            {
                                                                              { typeof(ApiClientAuthenticationAgent), "API Client Authentication" },
                                                                              { typeof(AccessTokenAuthenticationAgent), "Access Token Authentication" },
                                                                              { typeof(BrowserAuthenticationAgent), "Browser Authentication" },
                                                                              { typeof(ApiClientInfoAgent), "Get API Client Information" }
                                                                            };
}
