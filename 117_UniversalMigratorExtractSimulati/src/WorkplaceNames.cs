using d;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>Works out where a person goes to work from how they relate to a file.</summary>
public static class WorkplaceNames
{
    /// <summary>True when the person works out of a shared office or a firm of their own.</summary>
    public static bool KeepsAnOffice(PersonRole role) => Shared(role) != null || OwnsAFirm(role);

    /// <summary>True when the person is a lawyer, even one working another party's case.</summary>
    public static bool IsLawyer(PersonRole role) =>
        role == ContactRoles.Opposing_Counsel || role == ContactRoles.Examining_Attorney ||
        role == ContactRoles.Guardian_Ad_Litem || role == ContactRoles.Prosecutor;

    /// <summary>The shared office a person works in, or null when the role has none.</summary>
    public static string Shared(PersonRole role)
    {
        if (role == ContactRoles.Judge) { return DataLex.tN; }
        if (role == ContactRoles.Hearing_Officer) { return DataLex.tO; }
        if (role == ContactRoles.Prosecutor) { return DataLex.tP; }
        if (role == ContactRoles.Arresting_Officer) { return DataLex.tQ; }
        if (role == ContactRoles.Probation_Officer) { return DataLex.tR; }
        if (role == ContactRoles.Revenue_Agent) { return DataLex.tS; }
        if (role == ContactRoles.Immigration_Officer) { return DataLex.tT; }
        if (role == ContactRoles.Copyright_Examiner) { return DataLex.tU; }
        if (role == ContactRoles.Patent_Examiner) { return DataLex.tV; }
        if (role == ContactRoles.Caseworker) { return DataLex.tW; }
        return null;
    }

    /// <summary>Gets the name a person runs their own firm, office, clinic, or practice under.</summary>
    public static string Own(Contact contact)
    {
        var Surname = contact.LastName;
        var Role = contact.Role;
        if (Role == ContactRoles.Mediator) { return Surname + DataLex.tX; }
        if (Role == ContactRoles.Custody_Evaluator) { return Surname + DataLex.tY; }
        if (Role == ContactRoles.Expert_Witness) { return Surname + DataLex.tZ; }
        if (Role == ContactRoles.Accountant) { return Surname + DataLex.ua; }
        if (Role == ContactRoles.Physician) { return Surname + DataLex.ub; }
        if (Role == ContactRoles.Investigator) { return Surname + DataLex.uc; }
        if (Role == ContactRoles.Process_Server) { return Surname + DataLex.ud; }
        if (Role == ContactRoles.Home_Inspector) { return Surname + DataLex.ue; }
        if (Role == ContactRoles.Real_Estate_Agent) { return Surname + DataLex.uf; }
        if (Role == ContactRoles.Title_Agent) { return Surname + DataLex.ug; }
        if (Role == ContactRoles.Lab_Technician) { return Surname + DataLex.uh; }
        if (Role == ContactRoles.Bankruptcy_Trustee) { return Surname + DataLex.ui; }
        if (Role == ContactRoles.Insurance_Adjuster) { return Surname + DataLex.uj; }
        if (Role == ContactRoles.Lender) { return Surname + DataLex.uk; }
        if (Role == ContactRoles.Employer) { return Surname + DataLex.ul; }
        return Surname + DataLex.um;
    }

    /// <summary>
    /// Keep this list in step with the roles named in Own, along with the three lawyers outside
    /// Prosecutor. A role missing here keeps no office, even though Own would still name one for
    /// it.
    /// </summary>
    private static bool OwnsAFirm(PersonRole role) =>
        role == ContactRoles.Opposing_Counsel || role == ContactRoles.Examining_Attorney ||
        role == ContactRoles.Guardian_Ad_Litem || role == ContactRoles.Mediator ||
        role == ContactRoles.Custody_Evaluator || role == ContactRoles.Expert_Witness ||
        role == ContactRoles.Accountant || role == ContactRoles.Physician ||
        role == ContactRoles.Investigator || role == ContactRoles.Process_Server ||
        role == ContactRoles.Home_Inspector || role == ContactRoles.Real_Estate_Agent ||
        role == ContactRoles.Title_Agent || role == ContactRoles.Lab_Technician ||
        role == ContactRoles.Bankruptcy_Trustee || role == ContactRoles.Insurance_Adjuster ||
        role == ContactRoles.Lender || role == ContactRoles.Employer;
}
