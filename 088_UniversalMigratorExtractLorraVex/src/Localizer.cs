/*
 * Gives readable labels for seven agent types in the output. Some labels differ from the class
 * names: TaskEntryAgent shows as "Matter Task", and MatterParticipatingContactAgent shows as
 * "Matter Participant". A new dictionary is built on each call.
 */
using System;
using System.Collections.Generic;



namespace UniversalMigrator.Extract.LorraVex;

using Agents;



class Localizer : OutputLocalizer
{
    protected override IDictionary<Type, string> CreateFriendlyTypeNames()
    {
        return new Dictionary<Type, string>()
        {
            { typeof(ContactAgent), "Contact" },
            { typeof(MatterAgent), "Matter" },
            { typeof(MatterNoteAgent), "Matter Note" },
            { typeof(MatterParticipatingContactAgent), "Matter Participant" },
            { typeof(PracticeAreaAgent), "Practice Area" },
            { typeof(TaskEntryAgent), "Matter Task" },
            { typeof(UserAgent), "User" }
        };
    }
}
