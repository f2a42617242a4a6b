/*
 * Builds the field list of a query's ORDER BY clause. Each parameter renders itself through
 * GetOrderByString: a field parameter joins the field name and the direction keyword, and an AND
 * parameter joins its parts with commas and skips blank ones. OrderByParameters and
 * OrderByDirections hand out ready instances, and each direction is a single shared object.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

//https://developer.salesforce.com/docs/atlas.en-us.soql_sosl.meta/soql_sosl/sforce_api_calls_soql_select_orderby.htm
public abstract record OrderByParameter : DisplayRecord,
    IOrderByParameter
{
    public abstract string GetOrderByString();
}

public record OrderByFieldParameter : OrderByParameter
{
    public required string Field
        { get; init; }
    public required OrderByDirection Direction
        { get; init; }
    public override string GetOrderByString()
    {
        var aOutput = String.Empty;

        var aField = Field;
        var aDirection = Direction.GetDirectionString();
        // If either part is blank the result is an empty string, e.g. Field "" with ASC yields "",
        // which an enclosing AND parameter then drops.
        if (aField.IsNotBlank()
            && aDirection.IsNotBlank())
        {
            aOutput = aField + " " + aDirection;
        }

        return aOutput;
    }
}

public static class OrderByParameters
{
    public static OrderByParameter IdAsc()
        => new OrderByFieldParameter()
        {
            Field = SearchRequestFields.Id,
            Direction = OrderByDirections.Ascending
        };

    /// <summary>
    /// The input is copied into an immutable array once; its items may be any IOrderByParameter, so
    /// AND parameters can nest.
    /// </summary>
    public static OrderByParameter And(
        params IEnumerable<IOrderByParameter> Input
        )
        => new AndOrderByParameter()
        {
            Parameters = Input.ToImmutableArray()
        };
}

public record AndOrderByParameter : OrderByParameter
{
    public required ImmutableArray<IOrderByParameter> Parameters
        { get; init; }

    /// <summary>
    /// For example, parts rendering "Id ASC", "" and "Name DESC" give "Id ASC, Name DESC".
    /// </summary>
    public override string GetOrderByString()
        => Parameters.Select(
            x => new
            {
                V = x.GetOrderByString()
            }).Where(
            x => x.V.IsNotBlank()
            ).Select(
            x => x.V
            ).Join(", ");
}

public static class OrderByDirections
{
    /// <summary>
    /// These are created once when the type is initialized, so every caller shares the same two
    /// instances.
    /// </summary>
    public static OrderByDirection Ascending { get; } = new AscendingOrderByDirection();
    public static OrderByDirection Descending { get; } = new DescendingOrderByDirection();
}

//https://developer.salesforce.com/docs/atlas.en-us.soql_sosl.meta/soql_sosl/sforce_api_calls_soql_select_orderby.htm
public abstract record OrderByDirection : DisplayRecord
{
    public abstract string GetDirectionString();
}

internal record AscendingOrderByDirection : OrderByDirection
{
    public override string GetDirectionString()
        => "ASC";
}

internal record DescendingOrderByDirection : OrderByDirection
{
    public override string GetDirectionString()
        => "DESC";
}
