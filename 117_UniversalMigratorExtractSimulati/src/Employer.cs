namespace UniversalMigrator.Extract.Simulation.AI;

using JetBrains.Annotations;

using UniversalMigrator.Storage;

/// <summary>
/// Offers contractual employment to a <see cref="Person"/>
/// </summary>
[PublicAPI]
public class Employer : Entity, Company
{
   /// <summary>
   /// Copied to arrays once so every draw picks from the same fixed lists.
   /// </summary>
   private static readonly string[] Adjectives = CompanyStrings.Adjectives.ToArray();
   private static readonly string[] Industries = CompanyStrings.Industry1.ToArray();
   private static readonly string[] Kinds = CompanyStrings.CompanyTypeAbbreviation.ToArray();

   /// <summary>
   /// The employer's legal name
   /// </summary>
   public override required string Name { get; init; }

   /// <summary>
   /// Employer identification number (EIN)
   /// </summary>
   public string Ein { get; private set; } = "";

   /// <summary>
   /// The office mailing address
   /// </summary>
   public PostalAddress? Address { get; private set; }

   /// <summary>
   /// The office fax number, if given
   /// </summary>
   public PhoneNumber? Fax { get; private set; }

   /// <summary>
   /// The employer's website, if it exists; otherwise
   /// <see langword="null"/>
   /// </summary>
   public Website? Website { get; private set; }

   /// <summary>
   /// Generates the employees' work email addresses
   /// </summary>
   public WorkEmailAddressGenerator? WorkEmails { get; private set; }

   /// <summary>
   /// Starts a new company, if lucky
   /// </summary>
   /// <param name="dice">The means by which we pick stuff</param>
   /// <returns>
   /// A new company, or <see langword="null"/>
   /// </returns>
   public static Employer? Maybe(Dice dice)
   {
      // Half of all draws yield no employer, so no address, fax, website or EIN.
      if (dice.Roll(2) != 1)
         return null;

      var company_name = $"{dice.Pick(Adjectives)} {dice.Pick(Industries)} {dice.Pick(Kinds)}";

      var employer = new Employer { Name = company_name };
      employer.Address = PostalAddressGenerator.Create(dice, PlaceKind.Law_Firm);
      // The address and fax are owned by the employer, not by any employee.
      employer.Address.Owner = employer;

      if (dice.Roll(2) == 1)
      {
         employer.Fax = PhoneNumberGenerator.Create(dice, PhoneKind.Business_Fax);
         employer.Fax.Owner = employer;
      }

      if (dice.Roll(2) == 1)
         employer.Website = new Website
            { Owner = employer, Address = Site(company_name) };

      // Chosen after the name is set, as the generator is built from the employer.
      employer.WorkEmails = WorkEmailAddressGenerator.Choose(employer, dice);

      employer.Ein = EINGenerator.Generate(dice);

      return employer;
   }

   /// <summary>
   /// The site host comes from the same rule as the work email host, so website and email domain
   /// agree.
   /// </summary>
   private static string Site(string name) => "www." + WorkEmailAddressGenerator.Host(name);
}
