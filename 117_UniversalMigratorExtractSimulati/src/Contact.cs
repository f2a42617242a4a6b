using JetBrains.Annotations;

namespace UniversalMigrator.Extract.Simulation.AI;

using UniversalMigrator.Storage;

/// <summary>
/// Somebody, other than our <see cref="Client"/>, <see cref="Staff"/>, or  authority from whom
/// we've obtained an email address or a phone number
/// </summary>
[PublicAPI]
public class Contact : Person
{
   public required PersonRole Role { get; init; }

   /// <summary>
   /// Compares by value, since PersonRole is a record, so any role named like Judge counts.
   /// </summary>
   public override bool IsJudge => Role == ContactRoles.Judge;


   public Workplace? Office { get; private set; }

   public EmailAddress? WorkEmail { get; private set; }

   /// <summary>
   /// Sets the office before generating the work email from its mail generator; only lawyers get a
   /// bar number.
   /// </summary>
   public void TakeOffice(Workplace office, Dice dice, bool lawyer)
   {
      Office    = office;
      WorkEmail = office.Mail.Generate(this);

      if (lawyer)
         AssignBarNumber(dice);
   }

   public override string ToString() => $"{FullName} ({Role.Name})";

   public override void Appear(Dice dice, DateTime on)
   {
      // Children are drawn aged 0 to 17, everyone else 18 to 80.
      var child = Role == ContactRoles.Child;
      Appear(dice, on, child
                          ? 0
                          : 18, child
                                   ? 17
                                   : 80);

      // Judges and hearing officers get a docket on their own calendar, named after them.
      if (Role == ContactRoles.Judge || Role == ContactRoles.Hearing_Officer)
         Calendar.OpenDocket(FullName);
   }
}

/// <summary>
/// Roles a contact plays for our matters / clients
/// </summary>
/// <remarks>
/// This needs to be spelled out so we can intelligently pick a hourly rate, personal history,
/// and/or mailing address
/// </remarks>
[PublicAPI]
public static class ContactRoles
{
   /// <summary>
   /// Party bringing a petition
   /// </summary>
   public static PersonRole Petitioner { get; } = new() { Name = "Petitioner" };

   /// <summary>
   /// Party answering a petition
   /// </summary>
   public static PersonRole Respondent { get; } = new() { Name = "Respondent" };

   /// <summary>
   /// A minor
   /// </summary>
   public static PersonRole Child { get; } = new() { Name = "Child" };

   /// <summary>
   /// The other side's lawyer
   /// </summary>
   public static PersonRole Opposing_Counsel { get; } = new() { Name = "Opposing Counsel" };

   /// <summary>
   /// Several role names come from the shared custom-field packet names, so renaming those renames
   /// these roles too.
   /// </summary>
   public static PersonRole Judge { get; } = new() { Name = CustomFieldDefinitionPacketNames.Judge };

   public static PersonRole Mediator { get; } = new() { Name = CustomFieldDefinitionPacketNames.Mediator };

   public static PersonRole Guardian_Ad_Litem { get; } = new() { Name = "Guardian ad Litem" };

   public static PersonRole Custody_Evaluator { get; } = new() { Name = "Custody Evaluator" };

   /// <summary>
   /// Process server
   /// </summary>
   public static PersonRole Process_Server { get; } = new() { Name = "Process Server" };


   /// <summary>
   /// Signatory of a will
   /// </summary>
   public static PersonRole Testator { get; } = new() { Name = "Testator" };

   public static PersonRole Executor { get; } = new() { Name = CustomFieldDefinitionPacketNames.Executor };

   /// <summary>
   /// Signatory of a will or contract
   /// </summary>
   public static PersonRole Grantor { get; } = new() { Name = "Grantor" };

   /// <summary>
   /// Incoming trustee
   /// </summary>
   public static PersonRole Successor_Trustee { get; } = new() { Name = "Successor Trustee" };


   /// <summary>
   /// Defendant
   /// </summary>
   public static PersonRole Defendant { get; } = new() { Name = CustomFieldDefinitionPacketNames.Defendant };

   public static PersonRole Prosecutor { get; } = new() { Name = "Prosecutor" };

   /// <summary>
   /// Witness
   /// </summary>
   public static PersonRole Complaining_Witness { get; } = new() { Name = "Complaining Witness" };

   /// <summary>
   /// Witness
   /// </summary>
   public static PersonRole Arresting_Officer { get; } = new() { Name = "Arresting Officer" };

   /// <summary>
   /// Tax authority agent
   /// </summary>
   public static PersonRole Revenue_Agent { get; } = new() { Name = "Revenue Agent" };

   /// <summary>
   /// Probation or parole officer
   /// </summary>
   public static PersonRole Probation_Officer { get; } = new() { Name = "Probation Officer" };


   /// <summary>
   /// Immigrant
   /// </summary>
   public static PersonRole Immigrant { get; } = new() { Name = "Immigrant" };

   /// <summary>
   /// Agency official
   /// </summary>
   public static PersonRole Immigration_Officer { get; } = new() { Name = "Immigration Officer" };


   /// <summary>
   /// Purchaser
   /// </summary>
   public static PersonRole Buyer { get; } = new() { Name = "Buyer" };

   /// <summary>
   /// Party selling
   /// </summary>
   public static PersonRole Seller { get; } = new() { Name = "Seller" };

   /// <summary>
   /// Title agent
   /// </summary>
   public static PersonRole Title_Agent { get; } = new() { Name = "Title Agent" };

   /// <summary>
   /// Mortgage originators
   /// </summary>
   public static PersonRole Lender { get; } = new() { Name = "Lender"/*mortgage originator*/ };

   /// <summary>
   /// Real estate agent on the supply side
   /// </summary>
   public static PersonRole Real_Estate_Agent { get; } = new() { Name = "Real Estate Agent/Broker" };

   /// <summary>
   /// Property inspector
   /// </summary>
   public static PersonRole Home_Inspector { get; } = new() { Name = "Home Inspector" };

   /// <summary>
   /// Owner of property
   /// </summary>
   public static PersonRole Landlord { get; } = new() { Name = "Landlord" };

   /// <summary>
   /// Renter of property
   /// </summary>
   public static PersonRole Tenant { get; } = new() { Name = "Tenant" };

   /// <summary>
   /// Business loan recipient
   /// </summary>
   public static PersonRole Borrower { get; } = new() { Name = "Borrower" };

   /// <summary>
   /// LLC organizer
   /// </summary>
   public static PersonRole Organizer { get; } = new() { Name = "Organizer" };

   /// <summary>
   /// LLC member
   /// </summary>
   public static PersonRole Member { get; } = new() { Name = "Member" };

   /// <summary>
   /// Financial expert
   /// </summary>
   public static PersonRole Accountant { get; } = new() { Name = CustomFieldDefinitionPacketNames.Accountant };

   /// <summary>
   /// Stakeholder in a corporation
   /// </summary>
   public static PersonRole Shareholder { get; } = new() { Name = "Shareholder" };

   public static PersonRole Opposing_Shareholder { get; } = new() { Name = "Opposing Shareholder" };

   /// <summary>
   /// The other party to a transaction
   /// </summary>
   public static PersonRole Counterparty { get; } = new() { Name = "Counterparty" };

   public static PersonRole Opposing_Member { get; } = new() { Name = "Opposing Member" };


   /// <summary>
   /// Prospective parent (by adoption)
   /// </summary>
   public static PersonRole Adoptive_Parent { get; } = new() { Name = "Adoptive Parent" };

   /// <summary>
   /// Parent (biological)
   /// </summary>
   public static PersonRole Birth_Parent { get; } = new() { Name = "Birth Parent" };

   /// <summary>
   /// Child services caseworker
   /// </summary>
   public static PersonRole Caseworker { get; } = new() { Name = "Caseworker" };

   /// <summary>
   /// If you don't know which parent this is
   /// </summary>
   public static PersonRole Parent { get; } = new() { Name = "Parent" };

   /// <summary>
   /// The other parent
   /// </summary>
   public static PersonRole Other_Parent { get; } = new() { Name = "Other Parent" };

   /// <summary>
   /// Genetic testing lab operator
   /// </summary>
   public static PersonRole Lab_Technician { get; } = new() { Name = "Lab Technician" };


   /// <summary>
   /// Prospective spouse
   /// </summary>
   public static PersonRole Fiance { get; } = new() { Name = "Fiance" };

   /// <summary>
   /// Prospective spouse
   /// </summary>
   public static PersonRole Prospective_Spouse { get; } = new() { Name = "Prospective Spouse" };

   /// <summary>
   /// Person who was injured
   /// </summary>
   public static PersonRole Plaintiff { get; } = new() { Name = CustomFieldDefinitionPacketNames.Plaintiff };

   /// <summary>
   /// Person who caused the injury
   /// </summary>
   public static PersonRole Tortfeasor { get; } = new() { Name = "Tortfeasor" };

   /// <summary>
   /// Insurance provider's investigator
   /// </summary>
   public static PersonRole Insurance_Adjuster { get; } = new() { Name = CustomFieldDefinitionPacketNames.InsuranceAdjuster };

   /// <summary>
   /// Injury and/or malpractice findings official
   /// </summary>
   public static PersonRole Physician { get; } = new() { Name = CustomFieldDefinitionPacketNames.Physician };

   /// <summary>
   /// Witness
   /// </summary>
   public static PersonRole Expert_Witness { get; } = new() { Name = "Expert Witness" };


   /// <summary>
   /// Person experiencing financial difficulty
   /// </summary>
   public static PersonRole Debtor { get; } = new() { Name = "Debtor" };

   /// <summary>
   /// Person owed money
   /// </summary>
   public static PersonRole Creditor { get; } = new() { Name = "Creditor" };

   /// <summary>
   /// Bankruptcy trustee
   /// </summary>
   public static PersonRole Bankruptcy_Trustee { get; } = new() { Name = "Bankruptcy Trustee" };

   /// <summary>
   /// An employee
   /// </summary>
   public static PersonRole Employee { get; } = new() { Name = "Employee" };

   /// <summary>
   /// An employer
   /// </summary>
   public static PersonRole Employer { get; } = new() { Name = CustomFieldDefinitionPacketNames.Employer };


   /// <summary>
   /// The investigator
   /// </summary>
   public static PersonRole Investigator { get; } = new() { Name = "Investigator" };


   /// <summary>
   /// Receives estate
   /// </summary>
   public static PersonRole Heir { get; } = new() { Name = "Heir" };

   /// <summary>
   /// For people with disabilities
   /// </summary>
   public static PersonRole Conservator { get; } = new() { Name = "Conservator" };

   /// <summary>
   /// For people with disabilities
   /// </summary>
   public static PersonRole Protected_Person { get; } = new() { Name = "Protected Person" };


   /// <summary>
   /// Person claiming copyright infringement
   /// </summary>
   public static PersonRole Copyright_Owner { get; } = new() { Name = "Copyright Owner" };

   /// <summary>
   /// Person accused of infringement
   /// </summary>
   public static PersonRole Infringer { get; } = new() { Name = "Infringer" };

   /// <summary>
   /// Trademark registrant
   /// </summary>
   public static PersonRole Applicant { get; } = new() { Name = "Applicant" };

   /// <summary>
   /// Trademark registrar
   /// </summary>
   public static PersonRole Examining_Attorney { get; } = new() { Name = "Examining Attorney" };

   public static PersonRole Copyright_Examiner { get; } = new() { Name = "Copyright Examiner" };

   public static PersonRole Patent_Examiner { get; } = new() { Name = "Patent Examiner" };

   public static PersonRole Hearing_Officer { get; } = new() { Name = "Hearing Officer" };
}
