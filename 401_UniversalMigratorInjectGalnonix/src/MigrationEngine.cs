/*
 * Sets the order in which the Galnonix inject agents run. Phases are handed to CreatePhases in
 * list order. The first two are built with CreateLockedPhase: authentication of the API client and
 * the bot clicker, then client info. The remaining phases use CreatePhase, with each phase
 * grouping its agents.
 */
#region

using System.Collections.Generic;

using UniversalMigrator.Engine;
using UniversalMigrator.Agents;
using UniversalMigrator.Inject.Galnonix.Agents;
using UniversalMigrator.Common.Galnonix.Agents;

using Framework;
using Framework.Settings;

#endregion

namespace UniversalMigrator.Inject.Galnonix;

class
  MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer> {
    /// <summary>
    /// The phase order carries the dependencies named in the comments. Practice areas sit in an
    /// earlier phase than rate classes, and rate classes sit in an earlier phase than matters.
    /// Time, expense and fee activities run last, after the matter phase. Moving an agent to an
    /// earlier phase would run it before the agents it follows here.
    /// </summary>
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => 
        CreatePhases([
        /*Phase 1 */CreateLockedPhase([InvokeAgent<ApiClientAuthenticationAgent>()
                      ,InvokeAgent<BotClickerAuthenticationAgent>()]),
        /*Phase 2 */CreateLockedPhase([InvokeAgent<ApiClientInfoAgent>()]),
        
         //Practice Areas Required for matters
         CreatePhase([InvokeAgent<Agents.UserAgent>(),
               InvokeAgent<Agents.PracticeAreaAgent>(),
               InvokeAgent<Agents.ContactAgent>(),
               InvokeAgent<Agents.ActivityTimeTemplateAgent>(),
               InvokeAgent<Agents.ActivityExpenseTemplateAgent>()]),

         CreatePhase([InvokeAgent<Agents.RateClassAgent>()]),  // Need rate classes for matters
         CreatePhase([InvokeAgent<Agents.MatterAgent>()]),

        CreatePhase([InvokeAgent<Agents.ActivityTimeAgent>(),
              InvokeAgent<Agents.ActivityExpenseAgent>(),
              InvokeAgent<Agents.ActivityFeeAgent>()])
         ]);

   
}
