using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>An office the firm occupies.</summary>
public class Location : Entity
{
    public required Firm Firm { get; init; }

    public override required string Name { get; init; }

    public PostalAddress? Address { get; set; }

    public PhoneNumber? Phone { get; set; }

    /// <summary>The attorney who runs this office.</summary>
    public Staff? ManagingAttorney { get; set; }

    public List<Staff> People { get; } = new();

    /// <summary>Who is here now, counting only active people, unlike <see cref="People"/>, which keeps those who left too.</summary>
    public int Headcount => People.Count(x => x.IsActive);

    /// <summary>How many active people in this role are here now.</summary>
    public int Count(PersonRole role) => People.Count(x => x.IsActive && x.Role == role);
}
