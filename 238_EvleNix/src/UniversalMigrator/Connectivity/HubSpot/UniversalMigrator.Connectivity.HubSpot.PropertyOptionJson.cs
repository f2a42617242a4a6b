/*
 * Describes one selectable option of a property: its label, stored value, description, hidden flag
 * and display order. The debugger display uses Value as the identifier and Label as data, and
 * derives the status from Hidden. GetHashCode and PrintMembers cover all five properties on top of
 * the base record.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;

namespace UniversalMigrator.Connectivity.HubSpot;

public partial record PropertyOptionJson : DisplayRecord
{
    #region Properties

    public string? Label { get; init; }

    public string? Value { get; init; }

    public string? Description { get; init; }

    public bool Hidden { get; init; }

    public long DisplayOrder { get; init; }

    #endregion

    #region Methods

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Value, not Label, feeds the Id section, so two options that share a label still show
        // different identifiers.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(Value)
            .Data.Add(Label)
            .Status.IsNotVisible(Hidden);
    }

    #endregion

    #region Hash codes

    /// <summary>
    /// Fields are folded in declaration order, and reordering these lines changes every hash
    /// produced, although equal records still hash alike.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            var hashCode = base.GetHashCode();

            hashCode = (hashCode * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Label);
            hashCode = (hashCode * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Value);
            hashCode = (hashCode * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Description);
            hashCode = (hashCode * -1521134295) + EqualityComparer<bool>.Default.GetHashCode(Hidden);
            hashCode = (hashCode * -1521134295) + EqualityComparer<long>.Default.GetHashCode(DisplayOrder);

            return hashCode;
        }
    }

    public override string ToString()
    {
        var builder = new StringBuilder();

        builder.Append($"{nameof(PropertyOptionJson)} {{ ");

        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');

        return builder.ToString();
    }

    /// <summary>
    /// After any base members this renders, for example, "Label = Yes, Value = true, Description =
    /// , Hidden = False, DisplayOrder = 0". A null string prints as empty.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append($"{nameof(Label)} = {Label}");
        builder.Append($", {nameof(Value)} = {Value}");
        builder.Append($", {nameof(Description)} = {Description}");
        builder.Append($", {nameof(Hidden)} = {Hidden.ToString()}");
        builder.Append($", {nameof(DisplayOrder)} = {DisplayOrder.ToString()}");

        return true;
    }

    #endregion
}
