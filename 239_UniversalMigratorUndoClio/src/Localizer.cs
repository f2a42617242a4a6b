/*
 * Supplies the friendly names that the engine's output uses for each agent type. The three
 * credential agents share one label, "Checking your credentials".
 */
using System;
using System.Collections.Generic;

using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Undo.Clio.Agents;

namespace UniversalMigrator.Undo.Clio;

internal class Localizer : OutputLocalizer
{
    /// <summary>
    /// Builds a new dictionary on each call. Agents that the engine runs but that are not listed
    /// here, such as ContactAgent, MatterAgent and the two bot-clicker authentication agents, have
    /// no entry.
    /// </summary>
    protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
    {
        { typeof(ApiClientAuthenticationAgent), "Checking your credentials" },
        { typeof(AccessTokenAuthenticationAgent), "Checking your credentials" },
        { typeof(BrowserAuthenticationAgent), "Checking your credentials" },
        { typeof(ApiClientInfoAgent), "Getting your account info" },
        { typeof(CalendarEntryAgent), "Deleting calendar entries" },
        { typeof(CommunicationAgent), "Deleting communications" },
        { typeof(ContactNoteAgent), "Deleting contact notes" },
        { typeof(ContactPostalAddressAgent), "Deleting contact postal addresses" },
        { typeof(ExpenseActivityAgent), "Deleting expense activity entries" },
        { typeof(FeeActivityAgent), "Deleting fee activity entries" },
        { typeof(MatterNoteAgent), "Deleting matter notes" },
        { typeof(TaskEntryAgent), "Deleting tasks" },
        { typeof(TimeActivityAgent), "Deleting time activity entries" },
    };
}
