/*
 * Task record with no typed fields. Its debugger display reads the type, subject, status and
 * priority from the inherited Properties map into the Type, Data, Status and Postfix sections.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.HubSpot;

public partial record TaskEntryJson : CustomObjectJson
{
    #region Constructor overloads

    public TaskEntryJson() {}

    #endregion

    #region Methods

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // When Properties is null, the null-conditional operator makes each lookup argument null.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Properties?.TryGetValue(CustomProperties.TaskEntry_Type))
            .Data.Add(Properties?.TryGetValue(CustomProperties.TaskEntry_Subject))
            .Status.Add(Properties?.TryGetValue(CustomProperties.TaskEntry_Status))
            .Postfix.Add(Properties?.TryGetValue(CustomProperties.TaskEntry_Priority));
    }

    #endregion

    #region Hash codes

    public override int GetHashCode()
    {
        unchecked
        {
            return base.GetHashCode();
        }
    }

    public override string ToString()
    {
        var builder = new StringBuilder();

        builder.Append($"{nameof(TaskEntryJson)} {{ ");

        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');

        return builder.ToString();

    }

    /// <summary>
    /// Returns whatever the base reports, so this record adds no members.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }

    #endregion
}
