using d;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>A place a person works, with its address, phone and mail addresses.</summary>
public class Workplace : Entity, Company
{
    public override required string Name { get; init; }
    /// <summary>
    /// Address, Phone and Mail start out null until someone assigns them.
    /// </summary>
    public PostalAddress Address { get; set; }
    public PhoneNumber Phone { get; set; }
    public WorkEmailAddressGenerator Mail { get; set; }

    /// <summary>The federal employer identification number.</summary>
    public string Ein { get; } = DataLex.tA;
}
