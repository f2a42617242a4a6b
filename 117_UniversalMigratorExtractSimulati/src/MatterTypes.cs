namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// A catalogue of the simulated matter types with their roles, retainers and workflows.
/// </summary>
public static class MatterTypes
{
    /// <summary>Gets the divorce without children.</summary>
    public static MatterType Divorce_Without_Children { get; } = new()
    {
        Name = MatterType.Divorce_Without_Children,
        PracticeArea = PracticeAreas.Family_Law,
        ClientRole = ContactRoles.Petitioner,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Petitioner, ContactRoles.Respondent],
        OptionalContactRoles = [ContactRoles.Opposing_Counsel, ContactRoles.Judge, ContactRoles.Mediator, ContactRoles.Process_Server],
        Retainer = 3500m,
        CreateWorkflow = Workflows.Divorce_Without_Children,
    };

    /// <summary>Gets the divorce with children.</summary>
    public static MatterType Divorce_With_Children { get; } = new()
    {
        Name = MatterType.Divorce_With_Children,
        PracticeArea = PracticeAreas.Family_Law,
        ClientRole = ContactRoles.Petitioner,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Petitioner, ContactRoles.Respondent, ContactRoles.Child],
        OptionalContactRoles = [ContactRoles.Opposing_Counsel, ContactRoles.Judge, ContactRoles.Mediator, ContactRoles.Process_Server,
            ContactRoles.Guardian_Ad_Litem, ContactRoles.Custody_Evaluator],
        Retainer = 5000m,
        CreateWorkflow = Workflows.Divorce_With_Children,
    };

    /// <summary>Gets the last will and testament.</summary>
    public static MatterType Last_Will_And_Testament { get; } = new()
    {
        Name = MatterType.Last_Will_And_Testament,
        PracticeArea = PracticeAreas.Estate_Planning,
        ClientRole = ContactRoles.Testator,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Testator],
        OptionalContactRoles = [ContactRoles.Executor],
        Retainer = 1000m,
        CreateWorkflow = Workflows.Last_Will_And_Testament,
    };

    /// <summary>Gets the revocable living trust.</summary>
    public static MatterType Revocable_Living_Trust { get; } = new()
    {
        Name = MatterType.Revocable_Living_Trust,
        PracticeArea = PracticeAreas.Estate_Planning,
        ClientRole = ContactRoles.Grantor,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Grantor],
        OptionalContactRoles = [ContactRoles.Successor_Trustee],
        Retainer = 1500m,
        CreateWorkflow = Workflows.Revocable_Living_Trust,
    };

    /// <summary>Gets the misdemeanor defense.</summary>
    public static MatterType Misdemeanor_Defense { get; } = new()
    {
        Name = MatterType.Misdemeanor_Defense,
        PracticeArea = PracticeAreas.Criminal_Defense,
        ClientRole = ContactRoles.Defendant,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Defendant, ContactRoles.Prosecutor, ContactRoles.Complaining_Witness],
        OptionalContactRoles = [ContactRoles.Judge, ContactRoles.Arresting_Officer],
        Retainer = 3500m,
        CreateWorkflow = Workflows.Misdemeanor_Defense,
    };

    /// <summary>Gets the DUI.</summary>
    public static MatterType DUI { get; } = new()
    {
        Name = MatterType.DUI,
        PracticeArea = PracticeAreas.Criminal_Defense,
        ClientRole = ContactRoles.Defendant,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Defendant, ContactRoles.Prosecutor, ContactRoles.Complaining_Witness],
        OptionalContactRoles = [ContactRoles.Judge, ContactRoles.Arresting_Officer],
        Retainer = 4000m,
        CreateWorkflow = Workflows.DUI,
    };

    /// <summary>Gets the shoplifting.</summary>
    public static MatterType Shoplifting { get; } = new()
    {
        Name = MatterType.Shoplifting,
        PracticeArea = PracticeAreas.Criminal_Defense,
        ClientRole = ContactRoles.Defendant,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Defendant, ContactRoles.Prosecutor, ContactRoles.Complaining_Witness],
        OptionalContactRoles = [ContactRoles.Judge, ContactRoles.Arresting_Officer],
        Retainer = 2000m,
        CreateWorkflow = Workflows.Shoplifting,
    };

    /// <summary>Gets the burglary.</summary>
    public static MatterType Burglary { get; } = new()
    {
        Name = MatterType.Burglary,
        PracticeArea = PracticeAreas.Criminal_Defense,
        ClientRole = ContactRoles.Defendant,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Defendant, ContactRoles.Prosecutor, ContactRoles.Complaining_Witness],
        OptionalContactRoles = [ContactRoles.Judge, ContactRoles.Arresting_Officer],
        Retainer = 7500m,
        CreateWorkflow = Workflows.Burglary,
    };

    /// <summary>Gets the assault.</summary>
    public static MatterType Assault { get; } = new()
    {
        Name = MatterType.Assault,
        PracticeArea = PracticeAreas.Criminal_Defense,
        ClientRole = ContactRoles.Defendant,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Defendant, ContactRoles.Prosecutor, ContactRoles.Complaining_Witness],
        OptionalContactRoles = [ContactRoles.Judge, ContactRoles.Arresting_Officer],
        Retainer = 5000m,
        CreateWorkflow = Workflows.Assault,
    };

    /// <summary>Gets the homicide.</summary>
    public static MatterType Homicide { get; } = new()
    {
        Name = MatterType.Homicide,
        PracticeArea = PracticeAreas.Criminal_Defense,
        ClientRole = ContactRoles.Defendant,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Defendant, ContactRoles.Prosecutor, ContactRoles.Complaining_Witness],
        OptionalContactRoles = [ContactRoles.Judge, ContactRoles.Arresting_Officer],
        Retainer = 25000m,
        CreateWorkflow = Workflows.Homicide,
    };

    /// <summary>Gets the fraud.</summary>
    public static MatterType Fraud { get; } = new()
    {
        Name = MatterType.Fraud,
        PracticeArea = PracticeAreas.Criminal_Defense,
        ClientRole = ContactRoles.Defendant,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Defendant, ContactRoles.Prosecutor, ContactRoles.Complaining_Witness],
        OptionalContactRoles = [ContactRoles.Judge, ContactRoles.Arresting_Officer, ContactRoles.Accountant],
        Retainer = 10000m,
        CreateWorkflow = Workflows.Fraud,
    };

    /// <summary>Gets the embezzlement.</summary>
    public static MatterType Embezzlement { get; } = new()
    {
        Name = MatterType.Embezzlement,
        PracticeArea = PracticeAreas.Criminal_Defense,
        ClientRole = ContactRoles.Defendant,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Defendant, ContactRoles.Prosecutor, ContactRoles.Employer],
        OptionalContactRoles = [ContactRoles.Judge, ContactRoles.Arresting_Officer, ContactRoles.Accountant],
        Retainer = 8000m,
        CreateWorkflow = Workflows.Embezzlement,
    };

    /// <summary>Gets the tax evasion.</summary>
    public static MatterType Tax_Evasion { get; } = new()
    {
        Name = MatterType.Tax_Evasion,
        PracticeArea = PracticeAreas.Criminal_Defense,
        ClientRole = ContactRoles.Defendant,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Defendant, ContactRoles.Prosecutor, ContactRoles.Revenue_Agent],
        OptionalContactRoles = [ContactRoles.Judge, ContactRoles.Arresting_Officer, ContactRoles.Accountant],
        Retainer = 12000m,
        CreateWorkflow = Workflows.Tax_Evasion,
    };

    /// <summary>Gets the immigration.</summary>
    public static MatterType Immigration { get; } = new()
    {
        Name = MatterType.Immigration,
        PracticeArea = PracticeAreas.Immigration,
        ClientRole = ContactRoles.Immigrant,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Immigrant],
        OptionalContactRoles = [ContactRoles.Immigration_Officer, ContactRoles.Judge],
        Retainer = 3500m,
        CreateWorkflow = Workflows.Immigration,
    };

    /// <summary>Gets the residential purchase.</summary>
    public static MatterType Residential_Purchase { get; } = new()
    {
        Name = MatterType.Residential_Purchase,
        PracticeArea = PracticeAreas.Real_Estate,
        ClientRole = ContactRoles.Buyer,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Buyer, ContactRoles.Seller, ContactRoles.Title_Agent],
        OptionalContactRoles = [ContactRoles.Lender, ContactRoles.Real_Estate_Agent],
        Retainer = 1500m,
        CreateWorkflow = Workflows.Residential_Purchase,
    };

    /// <summary>Gets the LLC formation.</summary>
    public static MatterType LLC_Formation { get; } = new()
    {
        Name = MatterType.LLC_Formation,
        PracticeArea = PracticeAreas.Business_Law,
        ClientRole = ContactRoles.Organizer,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Organizer, ContactRoles.Member],
        OptionalContactRoles = [ContactRoles.Accountant],
        Retainer = 1500m,
        CreateWorkflow = Workflows.LLC_Formation,
    };

    /// <summary>Gets the adoption.</summary>
    public static MatterType Adoption { get; } = new()
    {
        Name = MatterType.Adoption,
        PracticeArea = PracticeAreas.Family_Law,
        ClientRole = ContactRoles.Adoptive_Parent,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Adoptive_Parent, ContactRoles.Birth_Parent, ContactRoles.Child],
        OptionalContactRoles = [ContactRoles.Caseworker, ContactRoles.Judge, ContactRoles.Opposing_Counsel,
            ContactRoles.Guardian_Ad_Litem, ContactRoles.Process_Server],
        Retainer = 4000m,
        CreateWorkflow = Workflows.Adoption,
    };

    /// <summary>Gets the paternity.</summary>
    public static MatterType Paternity { get; } = new()
    {
        Name = MatterType.Paternity,
        PracticeArea = PracticeAreas.Family_Law,
        ClientRole = ContactRoles.Parent,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Parent, ContactRoles.Other_Parent, ContactRoles.Child],
        OptionalContactRoles = [ContactRoles.Lab_Technician, ContactRoles.Judge, ContactRoles.Process_Server],
        Retainer = 2500m,
        CreateWorkflow = Workflows.Paternity,
    };

    /// <summary>Gets the shareholder dispute.</summary>
    public static MatterType Shareholder_Dispute { get; } = new()
    {
        Name = MatterType.Shareholder_Dispute,
        PracticeArea = PracticeAreas.Business_Law,
        ClientRole = ContactRoles.Shareholder,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Shareholder, ContactRoles.Opposing_Shareholder],
        OptionalContactRoles = [ContactRoles.Opposing_Counsel, ContactRoles.Judge, ContactRoles.Mediator, ContactRoles.Process_Server, ContactRoles.Accountant],
        Retainer = 7500m,
        CreateWorkflow = Workflows.Shareholder_Dispute,
    };

    /// <summary>Gets the personal injury.</summary>
    public static MatterType Personal_Injury { get; } = new()
    {
        Name = MatterType.Personal_Injury,
        PracticeArea = PracticeAreas.Personal_Injury,
        ClientRole = ContactRoles.Plaintiff,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Plaintiff, ContactRoles.Tortfeasor],
        OptionalContactRoles = [ContactRoles.Insurance_Adjuster, ContactRoles.Physician, ContactRoles.Opposing_Counsel, ContactRoles.Judge, ContactRoles.Mediator, ContactRoles.Process_Server],
        Retainer = 2500m,
        CreateWorkflow = Workflows.Personal_Injury,
    };

    /// <summary>Gets the bankruptcy.</summary>
    public static MatterType Bankruptcy { get; } = new()
    {
        Name = MatterType.Bankruptcy,
        PracticeArea = PracticeAreas.Bankruptcy,
        ClientRole = ContactRoles.Debtor,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Debtor, ContactRoles.Creditor],
        OptionalContactRoles = [ContactRoles.Bankruptcy_Trustee, ContactRoles.Judge],
        Retainer = 2000m,
        CreateWorkflow = Workflows.Bankruptcy,
    };

    /// <summary>Gets the wrongful termination.</summary>
    public static MatterType Wrongful_Termination { get; } = new()
    {
        Name = MatterType.Wrongful_Termination,
        PracticeArea = PracticeAreas.Employment_Law,
        ClientRole = ContactRoles.Employee,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Employee, ContactRoles.Employer],
        OptionalContactRoles = [ContactRoles.Opposing_Counsel, ContactRoles.Judge, ContactRoles.Mediator, ContactRoles.Process_Server],
        Retainer = 3500m,
        CreateWorkflow = Workflows.Wrongful_Termination,
    };

    /// <summary>Gets the sexual discrimination.</summary>
    public static MatterType Sexual_Discrimination { get; } = new()
    {
        Name = MatterType.Sexual_Discrimination,
        PracticeArea = PracticeAreas.Employment_Law,
        ClientRole = ContactRoles.Employee,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Employee, ContactRoles.Employer],
        OptionalContactRoles = [ContactRoles.Investigator, ContactRoles.Opposing_Counsel, ContactRoles.Judge, ContactRoles.Mediator, ContactRoles.Process_Server],
        Retainer = 5000m,
        CreateWorkflow = Workflows.Sexual_Discrimination,
    };

    /// <summary>Gets the probate.</summary>
    public static MatterType Probate { get; } = new()
    {
        Name = MatterType.Probate,
        PracticeArea = PracticeAreas.Estate_Planning,
        ClientRole = ContactRoles.Executor,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Executor, ContactRoles.Heir],
        OptionalContactRoles = [ContactRoles.Judge, ContactRoles.Opposing_Counsel],
        Retainer = 3500m,
        CreateWorkflow = Workflows.Probate,
    };

    /// <summary>Gets the copyright infringement.</summary>
    public static MatterType Copyright_Infringement { get; } = new()
    {
        Name = MatterType.Copyright_Infringement,
        PracticeArea = PracticeAreas.Intellectual_Property,
        ClientRole = ContactRoles.Copyright_Owner,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Copyright_Owner, ContactRoles.Infringer],
        OptionalContactRoles = [ContactRoles.Opposing_Counsel, ContactRoles.Judge, ContactRoles.Mediator, ContactRoles.Process_Server],
        Retainer = 7500m,
        CreateWorkflow = Workflows.Copyright_Infringement,
    };

    /// <summary>Gets the trademark registration.</summary>
    public static MatterType Trademark_Registration { get; } = new()
    {
        Name = MatterType.Trademark_Registration,
        PracticeArea = PracticeAreas.Intellectual_Property,
        ClientRole = ContactRoles.Applicant,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Applicant],
        OptionalContactRoles = [ContactRoles.Examining_Attorney],
        Retainer = 1500m,
        CreateWorkflow = Workflows.Trademark_Registration,
    };

    /// <summary>Gets the child custody modification.</summary>
    public static MatterType Child_Custody_Modification { get; } = new()
    {
        Name = MatterType.Child_Custody_Modification,
        PracticeArea = PracticeAreas.Family_Law,
        ClientRole = ContactRoles.Parent,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Parent, ContactRoles.Other_Parent],
        OptionalContactRoles = [ContactRoles.Judge, ContactRoles.Mediator, ContactRoles.Custody_Evaluator],
        Retainer = 2500m,
        CreateWorkflow = Workflows.Child_Custody_Modification,
    };

    /// <summary>Gets the prenuptial agreement.</summary>
    public static MatterType Prenuptial_Agreement { get; } = new()
    {
        Name = MatterType.Prenuptial_Agreement,
        PracticeArea = PracticeAreas.Family_Law,
        ClientRole = ContactRoles.Fiance,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Fiance, ContactRoles.Prospective_Spouse],
        OptionalContactRoles = [ContactRoles.Opposing_Counsel],
        Retainer = 2500m,
        CreateWorkflow = Workflows.Prenuptial_Agreement,
    };

    /// <summary>Gets the guardianship of a minor.</summary>
    public static MatterType Guardianship_of_a_Minor { get; } = new()
    {
        Name = MatterType.Guardianship_of_a_Minor,
        PracticeArea = PracticeAreas.Family_Law,
        ClientRole = ContactRoles.Parent,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Parent, ContactRoles.Child, ContactRoles.Other_Parent],
        OptionalContactRoles = [ContactRoles.Judge, ContactRoles.Caseworker],
        Retainer = 3000m,
        CreateWorkflow = Workflows.Guardianship_of_a_Minor,
    };

    /// <summary>Gets the order of protection.</summary>
    public static MatterType Order_of_Protection { get; } = new()
    {
        Name = MatterType.Order_of_Protection,
        PracticeArea = PracticeAreas.Family_Law,
        ClientRole = ContactRoles.Petitioner,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Petitioner, ContactRoles.Respondent],
        OptionalContactRoles = [ContactRoles.Judge, ContactRoles.Process_Server],
        Retainer = 1500m,
        CreateWorkflow = Workflows.Order_of_Protection,
    };

    /// <summary>Gets the conservatorship.</summary>
    public static MatterType Conservatorship { get; } = new()
    {
        Name = MatterType.Conservatorship,
        PracticeArea = PracticeAreas.Estate_Planning,
        ClientRole = ContactRoles.Conservator,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Conservator, ContactRoles.Protected_Person],
        OptionalContactRoles = [ContactRoles.Judge, ContactRoles.Physician, ContactRoles.Caseworker],
        Retainer = 4500m,
        CreateWorkflow = Workflows.Conservatorship,
    };

    /// <summary>Gets the trust administration.</summary>
    public static MatterType Trust_Administration { get; } = new()
    {
        Name = MatterType.Trust_Administration,
        PracticeArea = PracticeAreas.Estate_Planning,
        ClientRole = ContactRoles.Successor_Trustee,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Successor_Trustee, ContactRoles.Heir],
        OptionalContactRoles = [ContactRoles.Accountant, ContactRoles.Judge],
        Retainer = 3500m,
        CreateWorkflow = Workflows.Trust_Administration,
    };

    /// <summary>Gets the drug possession.</summary>
    public static MatterType Drug_Possession { get; } = new()
    {
        Name = MatterType.Drug_Possession,
        PracticeArea = PracticeAreas.Criminal_Defense,
        ClientRole = ContactRoles.Defendant,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Defendant, ContactRoles.Prosecutor, ContactRoles.Arresting_Officer],
        OptionalContactRoles = [ContactRoles.Judge, ContactRoles.Lab_Technician],
        Retainer = 3500m,
        CreateWorkflow = Workflows.Drug_Possession,
    };

    /// <summary>Gets the domestic violence.</summary>
    public static MatterType Domestic_Violence { get; } = new()
    {
        Name = MatterType.Domestic_Violence,
        PracticeArea = PracticeAreas.Criminal_Defense,
        ClientRole = ContactRoles.Defendant,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Defendant, ContactRoles.Prosecutor, ContactRoles.Complaining_Witness],
        OptionalContactRoles = [ContactRoles.Judge, ContactRoles.Arresting_Officer],
        Retainer = 4500m,
        CreateWorkflow = Workflows.Domestic_Violence,
    };

    /// <summary>Gets the expungement.</summary>
    public static MatterType Expungement { get; } = new()
    {
        Name = MatterType.Expungement,
        PracticeArea = PracticeAreas.Criminal_Defense,
        ClientRole = ContactRoles.Defendant,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Defendant, ContactRoles.Prosecutor],
        OptionalContactRoles = [ContactRoles.Judge],
        Retainer = 1500m,
        CreateWorkflow = Workflows.Expungement,
    };

    /// <summary>Gets the probation violation.</summary>
    public static MatterType Probation_Violation { get; } = new()
    {
        Name = MatterType.Probation_Violation,
        PracticeArea = PracticeAreas.Criminal_Defense,
        ClientRole = ContactRoles.Defendant,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Defendant, ContactRoles.Prosecutor, ContactRoles.Probation_Officer],
        OptionalContactRoles = [ContactRoles.Judge],
        Retainer = 2500m,
        CreateWorkflow = Workflows.Probation_Violation,
    };

    /// <summary>Gets the eviction.</summary>
    public static MatterType Eviction { get; } = new()
    {
        Name = MatterType.Eviction,
        PracticeArea = PracticeAreas.Real_Estate,
        ClientRole = ContactRoles.Landlord,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Landlord, ContactRoles.Tenant],
        OptionalContactRoles = [ContactRoles.Judge, ContactRoles.Process_Server],
        Retainer = 2000m,
        CreateWorkflow = Workflows.Eviction,
    };

    /// <summary>Gets the foreclosure defense.</summary>
    public static MatterType Foreclosure_Defense { get; } = new()
    {
        Name = MatterType.Foreclosure_Defense,
        PracticeArea = PracticeAreas.Real_Estate,
        ClientRole = ContactRoles.Borrower,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Borrower, ContactRoles.Lender],
        OptionalContactRoles = [ContactRoles.Judge, ContactRoles.Mediator],
        Retainer = 3500m,
        CreateWorkflow = Workflows.Foreclosure_Defense,
    };

    /// <summary>Gets the commercial lease.</summary>
    public static MatterType Commercial_Lease { get; } = new()
    {
        Name = MatterType.Commercial_Lease,
        PracticeArea = PracticeAreas.Real_Estate,
        ClientRole = ContactRoles.Tenant,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Tenant, ContactRoles.Landlord],
        OptionalContactRoles = [ContactRoles.Opposing_Counsel],
        Retainer = 2500m,
        CreateWorkflow = Workflows.Commercial_Lease,
    };

    /// <summary>Gets the breach of contract.</summary>
    public static MatterType Breach_of_Contract { get; } = new()
    {
        Name = MatterType.Breach_of_Contract,
        PracticeArea = PracticeAreas.Business_Law,
        ClientRole = ContactRoles.Plaintiff,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Plaintiff, ContactRoles.Counterparty],
        OptionalContactRoles = [ContactRoles.Judge, ContactRoles.Mediator, ContactRoles.Opposing_Counsel],
        Retainer = 5000m,
        CreateWorkflow = Workflows.Breach_of_Contract,
    };

    /// <summary>Gets the business dissolution.</summary>
    public static MatterType Business_Dissolution { get; } = new()
    {
        Name = MatterType.Business_Dissolution,
        PracticeArea = PracticeAreas.Business_Law,
        ClientRole = ContactRoles.Member,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Member, ContactRoles.Opposing_Member],
        OptionalContactRoles = [ContactRoles.Judge, ContactRoles.Accountant, ContactRoles.Opposing_Counsel],
        Retainer = 7500m,
        CreateWorkflow = Workflows.Business_Dissolution,
    };

    /// <summary>Gets the chapter 13 bankruptcy.</summary>
    public static MatterType Chapter_13_Bankruptcy { get; } = new()
    {
        Name = MatterType.Chapter_13_Bankruptcy,
        PracticeArea = PracticeAreas.Bankruptcy,
        ClientRole = ContactRoles.Debtor,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Debtor, ContactRoles.Creditor],
        OptionalContactRoles = [ContactRoles.Bankruptcy_Trustee, ContactRoles.Judge, ContactRoles.Accountant],
        Retainer = 3000m,
        CreateWorkflow = Workflows.Chapter_13_Bankruptcy,
    };

    /// <summary>Gets the medical malpractice.</summary>
    public static MatterType Medical_Malpractice { get; } = new()
    {
        Name = MatterType.Medical_Malpractice,
        PracticeArea = PracticeAreas.Personal_Injury,
        ClientRole = ContactRoles.Plaintiff,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Plaintiff, ContactRoles.Physician, ContactRoles.Insurance_Adjuster],
        OptionalContactRoles = [ContactRoles.Expert_Witness, ContactRoles.Judge, ContactRoles.Opposing_Counsel],
        Retainer = 7500m,
        CreateWorkflow = Workflows.Medical_Malpractice,
    };

    /// <summary>Gets the workers compensation.</summary>
    public static MatterType Workers_Compensation { get; } = new()
    {
        Name = MatterType.Workers_Compensation,
        PracticeArea = PracticeAreas.Workers_Compensation,
        ClientRole = ContactRoles.Employee,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Employee, ContactRoles.Employer],
        OptionalContactRoles = [ContactRoles.Insurance_Adjuster, ContactRoles.Physician, ContactRoles.Hearing_Officer],
        Retainer = 2500m,
        CreateWorkflow = Workflows.Workers_Compensation,
    };

    /// <summary>Gets the wage and hour.</summary>
    public static MatterType Wage_and_Hour { get; } = new()
    {
        Name = MatterType.Wage_and_Hour,
        PracticeArea = PracticeAreas.Employment_Law,
        ClientRole = ContactRoles.Employee,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Employee, ContactRoles.Employer],
        OptionalContactRoles = [ContactRoles.Judge, ContactRoles.Mediator, ContactRoles.Opposing_Counsel],
        Retainer = 3500m,
        CreateWorkflow = Workflows.Wage_and_Hour,
    };

    /// <summary>Gets the unemployment appeal.</summary>
    public static MatterType Unemployment_Appeal { get; } = new()
    {
        Name = MatterType.Unemployment_Appeal,
        PracticeArea = PracticeAreas.Employment_Law,
        ClientRole = ContactRoles.Employee,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Employee, ContactRoles.Employer],
        OptionalContactRoles = [ContactRoles.Hearing_Officer],
        Retainer = 1500m,
        CreateWorkflow = Workflows.Unemployment_Appeal,
    };

    /// <summary>Gets the patent application.</summary>
    public static MatterType Patent_Application { get; } = new()
    {
        Name = MatterType.Patent_Application,
        PracticeArea = PracticeAreas.Intellectual_Property,
        ClientRole = ContactRoles.Applicant,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Applicant],
        OptionalContactRoles = [ContactRoles.Patent_Examiner],
        Retainer = 8000m,
        CreateWorkflow = Workflows.Patent_Application,
    };

    /// <summary>Gets the asylum.</summary>
    public static MatterType Asylum { get; } = new()
    {
        Name = MatterType.Asylum,
        PracticeArea = PracticeAreas.Immigration,
        ClientRole = ContactRoles.Immigrant,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Immigrant],
        OptionalContactRoles = [ContactRoles.Immigration_Officer, ContactRoles.Judge],
        Retainer = 4000m,
        CreateWorkflow = Workflows.Asylum,
    };

    /// <summary>Gets the naturalization.</summary>
    public static MatterType Naturalization { get; } = new()
    {
        Name = MatterType.Naturalization,
        PracticeArea = PracticeAreas.Immigration,
        ClientRole = ContactRoles.Immigrant,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Immigrant],
        OptionalContactRoles = [ContactRoles.Immigration_Officer],
        Retainer = 2000m,
        CreateWorkflow = Workflows.Naturalization,
    };

    /// <summary>Gets the removal defense.</summary>
    public static MatterType Removal_Defense { get; } = new()
    {
        Name = MatterType.Removal_Defense,
        PracticeArea = PracticeAreas.Immigration,
        ClientRole = ContactRoles.Immigrant,
        RequiredStaffRoles = [StaffRoles.Attorney, StaffRoles.Paralegal],
        OptionalStaffRoles = [StaffRoles.Receptionist, StaffRoles.Billing_Manager],
        RequiredContactRoles = [ContactRoles.Immigrant],
        OptionalContactRoles = [ContactRoles.Immigration_Officer, ContactRoles.Judge],
        Retainer = 5000m,
        CreateWorkflow = Workflows.Removal_Defense,
    };

    /// <summary>
    /// Gets every catalogued matter type.
    /// </summary>
    public static IReadOnlyList<MatterType> All { get; } =
    [
        Divorce_Without_Children, Divorce_With_Children, Adoption, Paternity, Last_Will_And_Testament, Revocable_Living_Trust, Probate, Misdemeanor_Defense,
        DUI, Shoplifting, Burglary, Assault, Homicide, Fraud, Embezzlement, Tax_Evasion, Residential_Purchase, LLC_Formation, Shareholder_Dispute, Personal_Injury,
        Bankruptcy, Wrongful_Termination, Sexual_Discrimination, Copyright_Infringement, Trademark_Registration, Patent_Application, Immigration, Asylum, Naturalization, Removal_Defense, Child_Custody_Modification,
        Prenuptial_Agreement, Guardianship_of_a_Minor, Order_of_Protection, Conservatorship, Trust_Administration, Drug_Possession, Domestic_Violence, Expungement, Probation_Violation, Eviction,
        Foreclosure_Defense, Commercial_Lease, Breach_of_Contract, Business_Dissolution, Chapter_13_Bankruptcy, Medical_Malpractice, Workers_Compensation, Wage_and_Hour, Unemployment_Appeal,
    ];
}
