using UniversalMigrator.Extract.Omega.Agents;

namespace UniversalMigrator.Extract.Omega;

internal class Localizer : OutputLocalizer
{
    /// <summary>
    /// Display names of the agents whose name alone does not say what they read.
    /// </summary>
    protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
    {
        [typeof(AttorneyAgent)] = "Attorneys",
        [typeof(TasksAgent)] = "Tasks",
    };
}
