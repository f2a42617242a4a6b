/*
 * Request body records: an optional array of inputs, each with an optional id and an optional
 * after value; the debugger display adds the id and passes after with the label Fetching.
 */
using System.Collections.Immutable;
using UniversalMigrator;

namespace UniversalMigrator.Connectivity.HubSpot;

internal record AssociationValuesRequestJson : DisplayRecord
{
    public ImmutableArray<AssociationValuesRedordaTroemJson>? inputs { init; get; }
}

internal record AssociationValuesRedordaTroemJson : DisplayRecord
{
    public string? id { init; get; }

    public string? after { init; get; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(id)
            .Postfix.AddExpression(after, "Fetching");
    }
}
