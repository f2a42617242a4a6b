using JetBrains.Annotations;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// A client of the firm
/// </summary>
[UsedImplicitly]
public class Client : Person, IClientMatters
{
   public List<Matter> Matters { get; } = [];

   public string ReferenceCode { get; private set; } = "";

   int IClientMatters.MatterCount => Matters.Count;

   /// <summary>
   /// Matters of any other type are reported as absent with -1.
   /// </summary>
   int IClientMatters.IndexOfMatter(IMatterFile matter) => matter is Matter matter1
                                                             ? Matters.IndexOf(matter1)
                                                             : -1;

   public void AssignReferenceCode(string code) => ReferenceCode = code;

   private Reach? _reach;

   private sealed class Reach
   {
      /// <summary>
      /// The Employer (if known)
      /// </summary>
      public Employer? Employer { get; init; }

      /// <summary>
      /// The mailbox on the client's own domain
      /// </summary>
      public EmailAddress? HomeMailbox { get; init; }

      /// <summary>
      /// Whether the client has a work email
      /// </summary>
      public bool WorkEmail { get; init; }

      /// <summary>
      /// The home phone number (if given)
      /// </summary>
      public PhoneNumber? HomePhone { get; init; }

      /// <summary>
      /// The work phone numner (if given)
      /// </summary>
      public PhoneNumber? WorkPhone { get; init; }

      /// <summary>
      /// The home address (if given)
      /// </summary>
      public PostalAddress? Home { get; init; }

      /// <summary>
      /// Draws the client's reach
      /// </summary>
      /// <param name="client">The client has the reach</param>
      /// <param name="dice">The means by which we draw</param>
      public static Reach Draw(Client client, Dice dice)
      {
         var employer = Employer.Maybe(dice);

         var home_mailbox = dice.Roll(2) == 1;
         // Work email and work phone are only possible when an employer was drawn.
         var work_email = employer != null && dice.Roll(2) == 1;

         var home_phone = dice.Roll(2) == 1
                             ? PhoneNumberGenerator.Create(dice,
                                                           PhoneKind.Home)
                             : null;
         var work_phone = employer != null && dice.Roll(2) == 1
                             ? PhoneNumberGenerator.Create(dice,
                                                           PhoneKind
                                                              .Work)
                             : null;

         var home = dice.Roll(2) == 1
                       ? PostalAddressGenerator.Create(dice, PlaceKind.Individual)
                       : null;

         return new Reach
         {
            Employer = employer,
            HomeMailbox = home_mailbox
                             ? client.HomeEmailAddress()
                             : null,
            WorkEmail = work_email,
            HomePhone = home_phone,
            WorkPhone = work_phone,
            Home = home
         };
      }

      /// <summary>
      /// Enumerates this client's email addresses
      /// </summary>
      /// <param name="client">The client</param>
      /// <returns>
      /// The client's home mailbox and company work email address (again, if they have either)
      /// </returns>
      public List<EmailAddress> Emails(Client client)
      {
         List<EmailAddress> addresses = [];

         if (HomeMailbox != null)
            addresses.Add(HomeMailbox);

         if (WorkEmail)
         {
            // WorkEmail is only true when an employer exists, so this check always passes when
            // reached.
            if (Employer != null)
               addresses.Add(Employer.WorkEmails.Generate(client));
         }

         return addresses;
      }

      /// <summary>
      /// Enumerates this client's phone numbers
      /// </summary>
      /// <param name="client">The client</param>
      /// <returns>The client's work and and home phone numbers (if they have either)</returns>
      public List<PhoneNumber> Phones(Client client)
      {
         List<PhoneNumber> phones = [];

         if (HomePhone != null)
         {
            HomePhone.Owner = client;
            phones.Add(HomePhone);
         }

         if (WorkPhone != null)
         {
            WorkPhone.Owner = client;
            phones.Add(WorkPhone);
         }

         // The employer's fax keeps the employer as its owner, unlike the client's own phones.
         if (Employer?.Fax != null)
            phones.Add(Employer.Fax);

         return phones;
      }

      /// <summary>
      /// Enumerates the client's addresses
      /// </summary>
      /// <param name="client">The client</param>
      /// <returns>The client's home and work addresses (if they have either)</returns>
      public List<PostalAddress> Addresses(Client client)
      {
         List<PostalAddress> addresses = [];

         if (Home != null)
         {
            Home.Owner = client;
            addresses.Add(Home);
         }

         // The employer's office address is listed among the client's addresses but stays owned by
         // the employer.
         if (Employer != null)
            addresses.Add(Employer.Address);

         return addresses;
      }
   }

   /// <summary>
   /// Reading this or the contact lists before Appear has run throws, since the reach is only drawn
   /// there.
   /// </summary>
   public Employer? Employer => _reach!.Employer;

   private List<EmailAddress>?   _emails;
   /// <summary>
   /// Built on first read and cached, so owners and generated work addresses are fixed from then
   /// on.
   /// </summary>
   public  IReadOnlyList<EmailAddress> Emails => _emails ??= _reach!.Emails(this);

   private List<PhoneNumber>?   _phones;
   public  IReadOnlyList<PhoneNumber> Phones => _phones ??= _reach!.Phones(this);

   private List<PostalAddress>?   _addresses;
   public  IReadOnlyList<PostalAddress> Addresses => _addresses ??= _reach!.Addresses(this);

   public decimal NetWorth { get; private set; }

   private decimal _checking = decimal.MinusOne;

   public decimal Checking
   {
      get
      {
         // A negative value marks the balance as not yet drawn, so the first read sets it to 1% of
         // net worth, e.g. 144,000 gives 1,440; once drained to zero it stays zero.
         if (_checking < 0)
            _checking = decimal.Round(NetWorth * .01m, 0);

         return _checking;
      }
      set => _checking = value;
   }

   public decimal PaymentToward(decimal amount)
   {
      // The client pays only when funds remain and a Wisdom check succeeds; the payment never
      // exceeds the balance.
      if (amount <= 0 || Checking <= 0 || !Dice.Check(Wisdom)) return 0;
      var paid = Math.Min(amount, Checking);
      Checking -= paid;

      return paid;
   }

   public bool CanCover(decimal amount) => Checking >= amount;

   /// <summary>
   /// Unlike PaymentToward, this does not check the balance and can push it below zero, which makes
   /// the next read of Checking redraw it from net worth.
   /// </summary>
   public void Pay(decimal amount) => Checking -= amount;

   public override string ToString() => $"{FullName} (Client)";

   public override void Appear(Dice dice, DateTime on)
   {
      base.Appear(dice, on);

      // Two d20 rolls give a net worth of 1,000 to 400,000 in whole thousands.
      NetWorth = 1_000 * dice.Roll(20) * dice.Roll(20);
      // Must run after base.Appear, because drawing the reach can build the home email from the
      // name and Dice set there.
      _reach = Reach.Draw(this, dice);
   }
}
