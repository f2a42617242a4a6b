/*
 * Creates the four staff roles once as static instances and lists them in Required, in that order;
 * Staff compares its Role against these to choose pay raises and ability gains.
 */
using System.Collections.Generic;
using d;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>The job titles every Firm's staff is chosen from.</summary>
public static class StaffRoles
{
    /// <summary>
    /// Staff.Gain raises this role's hourly rate by 50 per bonus step; every other role gets 25.
    /// </summary>
    public static PersonRole Attorney { get; } = new PersonRole { Name = DataLex.tJ };
    public static PersonRole Paralegal { get; } = new PersonRole { Name = UniversalMigrator.Storage.CustomFieldDefinitionPacketNames.Paralegal };
    public static PersonRole Receptionist { get; } = new PersonRole { Name = DataLex.tL };
    public static PersonRole Billing_Manager { get; } = new PersonRole { Name = DataLex.tM };

    /// <summary>Every staff role.</summary>
    public static IReadOnlyList<PersonRole> Required { get; } = [Attorney, Paralegal, Receptionist, Billing_Manager];
}
