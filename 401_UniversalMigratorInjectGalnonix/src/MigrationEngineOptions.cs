/*
 * Holds the settings for one Galnonix injection run: authorization pieces, an insert setting, and
 * one include setting for each kind of record that can be migrated. InvokeAsync passes the whole
 * record to a new MigrationEngine and returns that engine's stream of results.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Inject.Galnonix;

/// <summary>
/// Options record for a Galnonix migration; each property is set once through init and read by the
/// engine that InvokeAsync starts.
/// </summary>
public record MigrationEngineOptions : InjectorEngineOptionsBase
{
  #region == properties ==

  /// <summary>
  /// The Authorization_ properties carry scope, shard, users, bot clicker, URL invoker cache path
  /// and API clients, so the engine gets every access setting from this one record.
  /// </summary>
  public Authorization_Scope<string> Authorization_Scope { get; init; }

  public Authorization_Shard<Shard> Authorization_Shard { get; init; }

  public Authorization_Users Authorization_Users { get; init; }

  public Authorization_BotClicker Authorization_BotClicker { get; init; }

  public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { get; init; }

  public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

  public Data_Insert Data_Insert { get; init; }

  /// <summary>
  /// Each Include_ property switches or shapes migration of one record kind: users, practice areas,
  /// contacts, matters, activities, templates, invoices and rate classes.
  /// </summary>
  public Include_User Include_User { get; init; }

  public Include_PracticeArea Include_PracticeArea { get; init; }

  public Include_Contact Include_Contact { get; init; }

  public Include_Matter Include_Matter { get; init; }

  public Include_TimeActivity Include_TimeActivity { get; init; }

  public Include_ExpenseActivity Include_ExpenseActivity { get; init; }

  public Include_FeeActivity Include_FeeActivity { get; init; }

  public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; }

  public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; }

  public Include_ArInvoice Include_ArInvoice { get; init; }

  public Include_RateClass Include_RateClass { get; init; }

  #endregion
  #region -- methods --

  public MigrationEngineOptions() { }

  /// <summary>
  /// Each call builds its own engine. The stream comes back as the engine returns it and is not
  /// enumerated here.
  /// </summary>
  public override IAsyncEnumerable<object> InvokeAsync(Framework.ILogger Logger, CancellationToken Token)
  {
    MigrationEngine Engine = new();

    return Engine.InvokeAsync(this, Logger, Token);
   }

  #endregion
}
