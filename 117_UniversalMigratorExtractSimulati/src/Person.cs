/*
 * Builds a random simulated person. Appear must run first: it stores the Dice and then draws, in a
 * fixed order, gender, name, birth date, ability scores, and physical and identity traits. Adults
 * also get education, occupation and a passport number, while under-18s skip them. Name always
 * mirrors FullName.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

using JetBrains.Annotations;

using UniversalMigrator.Storage;

[PublicAPI]
public abstract class Person : Entity, INamedPerson, IFileAuthor
{
   /// <summary>
   /// Set only by Appear, so HomeEmailAddress, which draws from it, must not be called before
   /// Appear.
   /// </summary>
   public Dice Dice { get; private set; }

   public string FirstName { get; set; } = "";

   public string MiddleName { get; set; } = "";

   public string LastName { get; set; } = "";

   public Gender Gender { get; set; }

   public DateTime BornOn { get; set; }

   public int Height { get; private set; }

   public int Weight { get; private set; }

   public string DriversLicenseNumber { get; private set; } = "";

   public string HairColor { get; private set; } = "";

   public string EyeColor { get; private set; } = "";

   public WritingStyle WritingStyle { get; private set; }

   public Computer Computer { get; private set; }

   public string Ethnicity { get; private set; } = "";

   public string NativeLanguage { get; private set; } = "";

   public string CountryOfBirth { get; private set; } = "";

   public string SocialSecurityNumber { get; private set; } = "";

   public string Education { get; private set; } = "";

   public string Occupation { get; private set; } = "";

   public string PassportNumber { get; private set; } = "";

   public int Intelligence { get; set; }

   public int Charisma { get; set; }

   public int Wisdom { get; set; }

   public int Dexterity { get; set; }

   public int Constitution { get; set; }

   public Calendar Calendar { get; init; } = new();

   public string BarNumber { get; private set; } = "";

   public virtual bool IsJudge => false;

   /// <summary>
   /// Draws a number in the 1000000–10000000 range and stores it as decimal text.
   /// </summary>
   public void AssignBarNumber(Dice dice) => BarNumber = dice.Next(1000000, 10000000).ToString();

   public void AssignWritingStyle(Dice dice) => WritingStyle = dice.Pick(Enum.GetValues<WritingStyle>());

   public void AssignComputer(Dice dice) => Computer = dice.Pick(Enum.GetValues<Computer>());

   /// <summary>
   /// Parts are joined with single spaces, so an empty middle name leaves two spaces between first
   /// and last name.
   /// </summary>
   public string FullName => $"{FirstName} {MiddleName} {LastName}";

   /// <summary>
   /// The empty init accessor discards any Name given in an object initializer, so the name comes
   /// only from the three name parts.
   /// </summary>
   public override string Name
   {
      get => FullName;
      init { }
   }

   /// <summary>
   /// Adults default to ages 18 through 80; subclasses can pass other bounds to the protected
   /// overload.
   /// </summary>
   public virtual void Appear(Dice dice, DateTime on) => Appear(dice, on, 18, 80);

   public int Age(DateTime on)
   {
      var years = on.Year - BornOn.Year;

      // Takes one year off if the birthday hasn't come yet in the year of 'on'. For example,
      // someone born 15 June and checked on 14 June gets the raw year difference minus one.
      if (BornOn.Date > on.Date.AddYears(-years))
         years--;

      return years;
   }

   public virtual int Proficiency(PracticeArea practiceArea) => 0;

   private EmailAddress? _homeEmail;

   /// <summary>
   /// Picks a generator at random on the first call only; later calls return the cached address and
   /// draw nothing more from Dice.
   /// </summary>
   public EmailAddress HomeEmailAddress() => _homeEmail ??= Dice.Pick(PersonalEmailAddressGenerator.All).Generate(this);

   protected void Appear(Dice dice, DateTime on, int youngest, int oldest)
   {
      Dice = dice;

      // A single roll of 2 decides gender: 1 gives male, 2 gives female.
      var coin = dice.Roll(2) == 1;
      Gender = coin
                  ? Gender.Male
                  : Gender.Female;

      (FirstName, MiddleName, LastName) = PersonNameGenerator.Generate(dice, Gender);

      // The birth date must be drawn before the age checks below, which both depend on it.
      BornOn = BirthdayGenerator.BornOn(dice, on, youngest, oldest);

      // A licence number is only drawn if the person is 16 or older on 'on'.
      if (Age(on) >= 16)
         DriversLicenseNumber = DriversLicenseNumberGenerator.Generate(dice);

      Intelligence = dice.AbilityScore();
      Charisma     = dice.AbilityScore();
      Wisdom       = dice.AbilityScore();
      Dexterity    = dice.AbilityScore();
      Constitution = dice.AbilityScore();

      HairColor = HairColorGenerator.Generate(dice);
      EyeColor = EyeColorGenerator.Generate(dice);
      Height = HeightGenerator.Generate(dice, Gender);
      Weight = WeightGenerator.Generate(dice, Gender);
      Ethnicity = EthnicityGenerator.Generate(dice);
      NativeLanguage = LanguageGenerator.Generate(dice);
      CountryOfBirth = CountryGenerator.Generate(dice);
      SocialSecurityNumber = SSNGenerator.Generate(dice);

      // Under 18, writing style and computer are still assigned, but the early return leaves
      // education, occupation and passport number empty.
      if (Age(on) < 18)
      {
         AssignWritingStyle(dice);
         AssignComputer(dice);
         return;
      }

      Education = EducationGenerator.Generate(dice);

      Occupation = OccupationGenerator.Generate(dice);

      // Always uses the United States generator, whatever CountryOfBirth was drawn above.
      PassportNumber = PassportNumberGenerators.Create(CountryNames.United_States).Generate(dice);

      AssignWritingStyle(dice);
      AssignComputer(dice);
   }
}
