/*
 * Gives each inject agent type the plural, readable name the output uses for it, by overriding
 * CreateFriendlyTypeNames from OutputLocalizer.
 */
#region

using System;
using System.Collections.Generic;

using UniversalMigrator.Agents;
using UniversalMigrator.Inject.Galnonix.Agents;
using UniversalMigrator.Common.Galnonix.Agents;

using Framework.Settings;
using Framework;

#endregion

namespace UniversalMigrator.Inject.Galnonix;

class Localizer : OutputLocalizer {
    /// <summary>
    /// The keys are the agent classes in the Agents namespace, named with the Agents. prefix. A new
    /// dictionary is built on each call. It holds nine entries, and any agent type not listed here
    /// has no friendly name in it.
    /// </summary>
    protected override IDictionary<Type, String> CreateFriendlyTypeNames()
      => new Dictionary<Type, String> {
             [typeof(Agents.ActivityExpenseAgent)]         = "Activity Expenses",
             [typeof(Agents.ActivityExpenseTemplateAgent)] = "Activity Expense Templates",
             [typeof(Agents.ActivityTimeAgent)]            = "Activity Times",
             [typeof(Agents.ActivityTimeTemplateAgent)]    = "Activity Time Templates",
             [typeof(Agents.ContactAgent)]                 = "Contacts",
             [typeof(Agents.MatterAgent)]                  = "Matters",
             [typeof(Agents.PracticeAreaAgent)]            = "Practice Areas",
             [typeof(Agents.UserAgent)]                    = "Users",
             [typeof(Agents.RateClassAgent)]               = "Rate Classes"
           };
}
