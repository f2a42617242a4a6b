// Text table: its text is not in this repository. Each matter type name gives its own name
// (nameof), so the names stay distinct; no text of the outside product is written here.
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The names of the matter types in <see cref="MatterTypes"/>.
/// </summary>
public partial record MatterType
{
    /// <summary>
    /// Consts on the record are static, so they are read as MatterType.Adoption without an
    /// instance, and Adoption holds "Adoption". The list runs in ordinal, case-sensitive order,
    /// where capitals sort before small letters. That is why DUI precedes Divorce_With_Children and
    /// LLC_Formation precedes Last_Will_And_Testament.
    /// </summary>
    public const string Adoption = nameof(Adoption);
    public const string Assault = nameof(Assault);
    public const string Asylum = nameof(Asylum);
    public const string Bankruptcy = nameof(Bankruptcy);
    public const string Breach_of_Contract = nameof(Breach_of_Contract);
    public const string Burglary = nameof(Burglary);
    public const string Business_Dissolution = nameof(Business_Dissolution);
    /// <summary>
    /// Bankruptcy is the tail of Chapter_13_Bankruptcy, so EndsWith("Bankruptcy") matches both. The
    /// digits are part of this value as they stand.
    /// </summary>
    public const string Chapter_13_Bankruptcy = nameof(Chapter_13_Bankruptcy);
    public const string Child_Custody_Modification = nameof(Child_Custody_Modification);
    public const string Commercial_Lease = nameof(Commercial_Lease);
    public const string Conservatorship = nameof(Conservatorship);
    public const string Copyright_Infringement = nameof(Copyright_Infringement);
    public const string DUI = nameof(DUI);
    /// <summary>
    /// Divorce_With_Children and Divorce_Without_Children both start with "Divorce_With", so
    /// StartsWith("Divorce_With") is true for both. Under ordinal order "_" (0x5F) sorts before "o"
    /// (0x6F), which puts this one first.
    /// </summary>
    public const string Divorce_With_Children = nameof(Divorce_With_Children);
    public const string Divorce_Without_Children = nameof(Divorce_Without_Children);
    public const string Domestic_Violence = nameof(Domestic_Violence);
    public const string Drug_Possession = nameof(Drug_Possession);
    public const string Embezzlement = nameof(Embezzlement);
    public const string Eviction = nameof(Eviction);
    public const string Expungement = nameof(Expungement);
    public const string Foreclosure_Defense = nameof(Foreclosure_Defense);
    public const string Fraud = nameof(Fraud);
    public const string Guardianship_of_a_Minor = nameof(Guardianship_of_a_Minor);
    public const string Homicide = nameof(Homicide);
    public const string Immigration = nameof(Immigration);
    public const string LLC_Formation = nameof(LLC_Formation);
    public const string Last_Will_And_Testament = nameof(Last_Will_And_Testament);
    public const string Medical_Malpractice = nameof(Medical_Malpractice);
    public const string Misdemeanor_Defense = nameof(Misdemeanor_Defense);
    public const string Naturalization = nameof(Naturalization);
    public const string Order_of_Protection = nameof(Order_of_Protection);
    public const string Patent_Application = nameof(Patent_Application);
    public const string Paternity = nameof(Paternity);
    public const string Personal_Injury = nameof(Personal_Injury);
    public const string Prenuptial_Agreement = nameof(Prenuptial_Agreement);
    /// <summary>
    /// Probate and Probation_Violation share the start "Probat", so a short prefix match would take
    /// both.
    /// </summary>
    public const string Probate = nameof(Probate);
    public const string Probation_Violation = nameof(Probation_Violation);
    public const string Removal_Defense = nameof(Removal_Defense);
    public const string Residential_Purchase = nameof(Residential_Purchase);
    /// <summary>
    /// "Trust" appears in both Revocable_Living_Trust and Trust_Administration, so
    /// Contains("Trust") does not single out either.
    /// </summary>
    public const string Revocable_Living_Trust = nameof(Revocable_Living_Trust);
    public const string Sexual_Discrimination = nameof(Sexual_Discrimination);
    public const string Shareholder_Dispute = nameof(Shareholder_Dispute);
    public const string Shoplifting = nameof(Shoplifting);
    public const string Tax_Evasion = nameof(Tax_Evasion);
    public const string Trademark_Registration = nameof(Trademark_Registration);
    public const string Trust_Administration = nameof(Trust_Administration);
    public const string Unemployment_Appeal = nameof(Unemployment_Appeal);
    public const string Wage_and_Hour = nameof(Wage_and_Hour);
    public const string Workers_Compensation = nameof(Workers_Compensation);
    /// <summary>
    /// Wrongful_Termination ends the list. A new name that sorts after it under the same ordinal
    /// rule goes below it.
    /// </summary>
    public const string Wrongful_Termination = nameof(Wrongful_Termination);
}
