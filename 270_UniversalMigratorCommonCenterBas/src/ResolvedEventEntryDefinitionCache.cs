/*
 * Builds a resolved event entry definition from the default event entry rules, a JSON object
 * definition and that object's field list. The rules supply the expected field and option names.
 * ResolveDefinition looks each name up in the given fields. Class and Completion_Status are the
 * only fields whose options are resolved too, and each option is searched on the field object
 * already found for it, so those field lookups must come first. Id and Name are copied straight
 * from the JSON definition.
 */
using System.Collections.Generic;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase;

public class ResolvedEventEntryDefinitionCache
    : BaseResolvedDefinitionCache<DefaultEventEntryDefinition, ResolvedEventEntryDefinition> {
    /// <summary>
    /// Returns the shared rule set from DefaultObjectDefinitions; its Fields entries are the names
    /// that ResolveDefinition searches for.
    /// </summary>
    protected override DefaultEventEntryDefinition GetDefaultDefinition() {
        return
            DefaultObjectDefinitions.EventEntry;
    }

    /// <summary>
    /// Rules gives the names to look for, Definition gives the object's Id and Name, and Fields
    /// holds the candidate field definitions that FindField searches.
    /// </summary>
    protected override ResolvedEventEntryDefinition ResolveDefinition(DefaultEventEntryDefinition Rules,
        ObjectDefinitionJson Definition, IEnumerable<FieldDefinitionJson> Fields) {
        var classField = Fields.FindField(Rules.Fields.Class);
        // Options are searched on classField rather than on Fields, so both Class options come
        // from the field just found.
        var class_event_Option = classField.FindOption(Rules.Fields.Class_CalendarEntry);
        var class_task_Option = classField.FindOption(Rules.Fields.Class_TaskEntry);
        // Completion_Status uses the same pattern: one field lookup, then five option lookups on
        // that field, from Cancelled through Other.
        var completionField = Fields.FindField(Rules.Fields.Completion_Status);
        var Completion_Status_Cancelled = completionField.FindOption(Rules.Fields.Completion_Status_Cancelled);
        var Completion_Status_Complete = completionField.FindOption(Rules.Fields.Completion_Status_Complete);
        var Completion_Status_Deferred = completionField.FindOption(Rules.Fields.Completion_Status_Deferred);
        var Completion_Status_Rescheduled = completionField.FindOption(Rules.Fields.Completion_Status_Rescheduled);
        var Completion_Status_Other = completionField.FindOption(Rules.Fields.Completion_Status_Other);
        // The remaining fields are plain lookups by rule name with no option resolution, stored
        // next to the Class and Completion_Status values found above.
        var resolvedObjectDefinition = new ResolvedEventEntryDefinition {
            Id = Definition.Id,
            Name = Definition.Name,
            Fields = new ResolvedEventEntryFieldSet {
                Class = classField,
                Class_CalendarEntry = class_event_Option,
                Class_TaskEntry = class_task_Option,
                Completion_Status = completionField,
                Completion_Status_Cancelled = Completion_Status_Cancelled,
                Completion_Status_Complete = Completion_Status_Complete,
                Completion_Status_Deferred = Completion_Status_Deferred,
                Completion_Status_Rescheduled = Completion_Status_Rescheduled,
                Completion_Status_Other = Completion_Status_Other,
                ActiveStatus = Fields.FindField(Rules.Fields.ActiveStatus),
                All_Day_Event = Fields.FindField(Rules.Fields.All_Day_Event),
                Completion_Date = Fields.FindField(Rules.Fields.Completion_Date),
                ContactId = Fields.FindField(Rules.Fields.ContactId),
                Created_At = Fields.FindField(Rules.Fields.Created_At),
                Created_By = Fields.FindField(Rules.Fields.Created_By),
                Date_Due = Fields.FindField(Rules.Fields.Date_Due),
                Date_From = Fields.FindField(Rules.Fields.Date_From),
                Date_Till = Fields.FindField(Rules.Fields.Date_Till),
                Description = Fields.FindField(Rules.Fields.Description),
                ImportId = Fields.FindField(Rules.Fields.ImportId),
                Location = Fields.FindField(Rules.Fields.Location),
                MatterId = Fields.FindField(Rules.Fields.MatterId),
                Name = Fields.FindField(Rules.Fields.Name),
                Notes = Fields.FindField(Rules.Fields.Notes),
                Owned_By = Fields.FindField(Rules.Fields.Owned_By),
                Priority = Fields.FindField(Rules.Fields.Priority),
                ReferenceCode = Fields.FindField(Rules.Fields.ReferenceCode),
                Type = Fields.FindField(Rules.Fields.Type),
                Updated_At = Fields.FindField(Rules.Fields.Updated_At),
                Users = Fields.FindField(Rules.Fields.Users)
            }
        };

        // The result holds only what FindField and FindOption returned; nothing here checks
        // whether a lookup found a match.
        return resolvedObjectDefinition;
    }
}
