using d;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>A postal address belonging to one entity.</summary>
public class PostalAddress
{
    /// <summary>The entity this address belongs to.</summary>
    public Entity Owner { get; set; }
    public required PlaceKind Kind { get; init; }
    public required string Line1 { get; init; }
    /// <summary>
    /// Line2 defaults to DataLex.tA and is left out of Block only when its length is zero.
    /// </summary>
    public string Line2 { get; init; } = DataLex.tA;
    public required string City { get; init; }
    public required string Region { get; init; }
    public required string PostalCode { get; init; }

    /// <summary>Gets the whole address: Line1, then Line2 when given, then City, Region and PostalCode.</summary>
    public string Block
    {
        get
        {
            var Escape = $"{City}{DataLex.tK}{Region} {PostalCode}";
            // Line1, the optional Line2 and the city line are joined with DataLex.tC, and
            // DataLex.tK sits between City and Region.
            return Line2.Length == 0 ? $"{Line1}{DataLex.tC}{Escape}"
                : $"{Line1}{DataLex.tC}{Line2}{DataLex.tC}{Escape}";
        }
    }
}
