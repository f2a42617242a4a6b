/*
 * Holds one project phase read as JSON, keyed by the Int64 identity from JsonBase, and renders it
 * as text. ToString builds the same "TypeName { members }" shape a record generates itself.
 * PrintMembers writes the base members first and then this record's four properties in declaration
 * order.
 */
using System.Text;

namespace UniversalMigrator.Connectivity.Tallerel;

public record CustomProjectPhaseJson
    :JsonBase<Int64>
    {
    public String? Name { get; init; }
    public Boolean IsPermanent { get; init; }
    public Int64 SortOrder { get; init; }
    public Int64? ContingentOnVisibleSectionId { get; init; }


    /// <summary>
    /// Adds Name to the Data of the builder the base returns, so the debugger labels a phase by its
    /// name.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);

    public override String ToString()
        {
        StringBuilder stringBuilder = new();
        stringBuilder.Append(value: "CustomProjectPhaseJson");
        stringBuilder.Append(value: " { ");
        if (PrintMembers(builder: stringBuilder)) stringBuilder.Append(value: ' ');

        stringBuilder.Append(value: '}');
        return stringBuilder.ToString();
        }

    protected override Boolean PrintMembers(StringBuilder builder)
        {
        // The separator is written only when the base printed something; a null Name appends
        // nothing and a null ContingentOnVisibleSectionId prints as empty text, e.g. "Name =
        // Design, ..., ContingentOnVisibleSectionId =  }".
        if (base.PrintMembers(builder)) builder.Append(value: ", ");
        builder.Append(value: "Name");
        builder.Append(value: " = ");
        builder.Append(value: (Object?)Name);
        builder.Append(value: ", ");
        builder.Append(value: "IsPermanent");
        builder.Append(value: " = ");
        builder.Append(value: IsPermanent.ToString());
        builder.Append(value: ", ");
        builder.Append(value: "SortOrder");
        builder.Append(value: " = ");
        builder.Append(value: SortOrder.ToString());
        builder.Append(value: ", ");
        builder.Append(value: "ContingentOnVisibleSectionId");
        builder.Append(value: " = ");
        builder.Append(value: ContingentOnVisibleSectionId.ToString());
        return true;
        }
    }
