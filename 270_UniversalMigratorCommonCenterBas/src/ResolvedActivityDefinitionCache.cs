/*
 * Builds a resolved activity definition by matching the activity field rules against a concrete
 * object definition and its field list. GetDefaultDefinition supplies the rules to the base cache
 * type, and ResolveDefinition applies them. The class field is resolved first because its two
 * options are looked up on it. The remaining fields are looked up independently in Fields.
 */
using UniversalMigrator;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase;

using UniversalMigrator.Connectivity;

public class ResolvedActivityDefinitionCache
    : BaseResolvedDefinitionCache<DefaultActivityDefinition, ResolvedActivityDefinition>
{
    /// <summary>
    /// Every resolution here uses the shared DefaultObjectDefinitions.Activity rules, so changing
    /// that entry changes what each activity field maps to.
    /// </summary>
    protected override DefaultActivityDefinition GetDefaultDefinition() => DefaultObjectDefinitions.Activity;

    /// <summary>
    /// Definition supplies only the identity, while Fields is the pool that each rule is matched
    /// against.
    /// </summary>
    protected override ResolvedActivityDefinition ResolveDefinition(DefaultActivityDefinition Rules, ObjectDefinitionJson Definition, IEnumerable<FieldDefinitionJson> Fields)
    {
        var classField = Fields.FindField(Rules.Fields.Class);
        // The Time and Expense options are searched on classField, not in Fields, so these two
        // lines depend on the class field lookup above.
        var timeOption = classField.FindOption(Rules.Fields.Class_Time);
        var expenseOption = classField.FindOption(Rules.Fields.Class_Expense);

        // Id and Name are copied straight from the object definition; each property of the field
        // set is filled from its own rule.
        return new ResolvedActivityDefinition
        {
            Id = Definition.Id,
            Name = Definition.Name,
            Fields = new ResolvedActivityFieldSet
            {
                Class = classField,
                Class_Time = timeOption,
                Class_Expense = expenseOption,
                ActiveStatus = Fields.FindField(Rules.Fields.ActiveStatus),
                ActivityTag1 = Fields.FindField(Rules.Fields.ActivityTag1),
                ActivityTag2 = Fields.FindField(Rules.Fields.ActivityTag2),
                Created_At = Fields.FindField(Rules.Fields.Created_At),
                Created_By = Fields.FindField(Rules.Fields.Created_By),
                Date = Fields.FindField(Rules.Fields.Date),
                Description = Fields.FindField(Rules.Fields.Description),
                ImportId = Fields.FindField(Rules.Fields.ImportId),
                InvoiceId = Fields.FindField(Rules.Fields.InvoiceId),
                IsFlatRate = Fields.FindField(Rules.Fields.IsFlatRate),
                IsNonBillable = Fields.FindField(Rules.Fields.IsNonBillable),
                IsNonVisible = Fields.FindField(Rules.Fields.IsNonVisible),
                MatterId = Fields.FindField(Rules.Fields.MatterId),
                Name = Fields.FindField(Rules.Fields.Name),
                Notes = Fields.FindField(Rules.Fields.Notes),
                Owned_By = Fields.FindField(Rules.Fields.Owned_By),
                Rate_Actual = Fields.FindField(Rules.Fields.Rate_Actual),
                Rate_Billable = Fields.FindField(Rules.Fields.Rate_Billable),
                ReferenceCode = Fields.FindField(Rules.Fields.ReferenceCode),
                Total_Actual = Fields.FindField(Rules.Fields.Total_Actual),
                Total_Billable = Fields.FindField(Rules.Fields.Total_Billable),
                Total_Expected = Fields.FindField(Rules.Fields.Total_Expected),
                Type = Fields.FindField(Rules.Fields.Type),
                Units_Actual = Fields.FindField(Rules.Fields.Units_Actual),
                Units_Billable = Fields.FindField(Rules.Fields.Units_Billable),
                Updated_At = Fields.FindField(Rules.Fields.Updated_At),
                UserId = Fields.FindField(Rules.Fields.UserId),
            },
        };
    }
}
