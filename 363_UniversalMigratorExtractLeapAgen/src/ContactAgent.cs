/*
 * Reads every card and person through the Leap API client, groups them into CardPerson work items,
 * and turns each item into contact, postal address, phone, email and web address frames.
 * GetItemsAsync builds the items from the full card and person lists. ConvertItemAsync fetches the
 * details for one item and runs five converters. Every converter derives its frame ids and parent
 * link from one shared contact id. Both methods yield nothing when ApiClients.DefaultClient is
 * null.
 */
using System.Collections.Immutable;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Leap;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Leap.Agents;

internal class ContactAgent : Agent<ContactAgent.CardPerson, UniversalMigrator.Agents.Include_Any>
{
    /// <summary>
    /// Each Include_* value wraps one converter's output through Filter in ConvertItemAsync. They
    /// must be set at construction and can be read only by this class and its subclasses.
    /// </summary>
    required public UniversalMigrator.Agents.Include_Contact Include_Contact { protected get; init; }

    required public UniversalMigrator.Agents.Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

    required public UniversalMigrator.Agents.Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

    required public UniversalMigrator.Agents.Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

    required public UniversalMigrator.Agents.Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }

    /// <summary>
    /// One work item. A private card with exactly one person carries both Card and that Person. Any
    /// other card carries only Card. A person on no such single-person card carries only Person.
    /// </summary>
    internal record CardPerson : DisplayRecord
    {
        public CardJson Card { get; init; }

        public PersonJson Person { get; init; }
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactAgent.CardPerson Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
    {
        var Client = ApiClients.DefaultClient;
        if (Client is not null)
        {
            // The ids come through null-conditional access, so a side missing from the input
            // passes a null id to its details call.
            var CardDetails = await Client.Cards_Details(Input?.Card?.CardId).DefaultAwait();
            var PersonDetails = await Client.Person_Details(Input?.Person?.PersonId).DefaultAwait();

            // Blank ids are dropped before Coalesce chooses between the card id, which is listed
            // first, and the person id. The result prefixes every child frame id and sets every
            // Parent.
            var Original_ContactId = new[] { CardDetails?.__Id, PersonDetails?.__Id }.WhereIsNotBlank().Coalesce();

            // The array order fixes the output order: the contact frame comes first, then postal,
            // phone, email and web frames.
            IEnumerable<Frame>[] ConvertOptions =
            [
                Include_Contact.Filter(ConvertContact(Original_ContactId, CardDetails, PersonDetails)),
                Include_ContactPostalAddress.Filter(ConvertPostalAddresses(Original_ContactId, CardDetails, PersonDetails)),
                Include_ContactPhoneNumber.Filter(ConvertPhoneNumbers(Original_ContactId, CardDetails, PersonDetails)),
                Include_ContactEmailAddress.Filter(ConvertEmailAddresses(Original_ContactId, CardDetails, PersonDetails)),
                Include_ContactWebAddress.Filter(ConvertWebAddresses(Original_ContactId, CardDetails, PersonDetails)),
            ];

            foreach (var ConvertOption in ConvertOptions)
            {
                foreach (var X in ConvertOption)
                    yield return X;
            }
        }
    }

    protected override async IAsyncEnumerable<ContactAgent.CardPerson> GetItemsAsync(CancellationToken Token)
    {
        var Client = ApiClients.DefaultClient;
        if (Client is not null)
        {
            var Cards = await Client.Cards_List().DefaultAwait();
            var Persons = await Client.Person_List().DefaultAwait();

            // ToImmutableDictionary throws if two matching cards share a CardId.
            var SinglePersonCards = Cards.Values
                .Where(x => x.Type == CardType.PrivatePerson && x.Persons.Length == 1).ToImmutableDictionary(x => x.CardId);
            // This lookup maps person ids to their single-person cards. It is used only to test
            // whether a person is already covered by such a card.
            var SinglePersonCardIds = SinglePersonCards.Values
                .SelectMany(x => x.Persons, (x, y) => new { Card = x, PersonId = y }).ToLookup(x => x.PersonId, x => x.Card);

            // This holds every remaining card: non-private types, and private cards with zero or
            // several persons.
            var MultiPersonCards = Cards.Values
                .Where(x => !SinglePersonCards.ContainsKey(x.CardId)).ToImmutableDictionary(x => x.CardId);
            // Example: card A is private with persons [p1], and card B is private with [p2, p3].
            // The items are (A, p1), (B), (p2) and (p3), because p2 and p3 are on no single-person
            // card.
            var MultiPersonPersonIds = Persons.Values
                .Where(x => !SinglePersonCardIds.Contains(x.PersonId)).ToImmutableDictionary(X => X.PersonId);

            foreach (var X in SinglePersonCards.Values)
                yield return new() { Card = X, Person = Persons.TryGetValue(X.Persons.Coalesce(), default) };

            foreach (var X in MultiPersonCards.Values)
                yield return new() { Card = X };

            foreach (var X in MultiPersonPersonIds.Values)
                yield return new() { Person = X };
        }
    }

    private static IEnumerable<Frame> ConvertContact(string Original_ContactId, CardDetailsJson CardDetails, PersonDetailsJson PersonDetails)
    {
        // Kind starts as Unknown. A card sets it to Person with the card's full name. Person
        // details run afterwards, so when both exist the kind becomes Individual, the full name is
        // cleared and the person's name parts are used. MiddleName is never filled.
        var Original_ContactKind = ContactPacketKind.Unknown;
        var Original_FirstName = string.Empty;
        var Original_MiddleName = string.Empty;
        var Original_LastName = string.Empty;
        var Original_Prefix = string.Empty;
        var Original_FullName = string.Empty;

        if (CardDetails is not null)
        {
            Original_ContactKind = ContactPacketKind.Person;
            Original_FullName = CardDetails.FullName;
        }

        if (PersonDetails is not null)
        {
            Original_ContactKind = ContactPacketKind.Individual;
            Original_FirstName = PersonDetails.FirstNames.Coalesce();
            Original_LastName = PersonDetails.LastName.Coalesce();
            Original_Prefix = PersonDetails.Salutation.Coalesce();
            Original_FullName = string.Empty;
        }

        yield return new Frame<ContactPacket>
        {
            Original =
            {
                Id = Original_ContactId,
                Kind = Original_ContactKind,
                FullName = Original_FullName,

                Prefix = Original_Prefix,
                FirstName = Original_FirstName,
                MiddleName = Original_MiddleName,
                LastName = Original_LastName,
            }
        }.Create();
    }

    private static IEnumerable<Frame> ConvertPostalAddresses(string Original_ContactId, CardDetailsJson CardDetails, PersonDetailsJson PersonDetails)
    {
        // Only the card's two address entries are used, and person details are ignored. Indexes
        // are assigned after nulls are removed, so an absent original address gives the
        // alternative one the first index.
        var Addresses = new List<PostalAddressJson>();

        Addresses.Add(CardDetails?.OriginalAddressList);
        Addresses.Add(CardDetails?.AlternativeAddressList);

        return Addresses.WhereIsNotNull().WithIndexes().Select(x => new Frame<PostalAddressPacket>
        {
            Original =
            {
                Id = $"{Original_ContactId}.{x.Index}",
                DisplayOrder = x.Index,
                Location = AddressPacketLocation.Contact,

                City = x.Item.Suburb,
                Region = x.Item.State,
                PostalCode = x.Item.PostCode,
                Country = x.Item.Country,

                Parent = PolymorphicIds.FromContact(Original_ContactId),
            }
        }.WithStreets
        (
            [
                x.Item.AddressType == PostalAddressType.Physical ? new[] { x.Item.Number, x.Item.Street }.WhereIsNotBlank().JoinSpace() : new[] { "Postal", x.Item.Number }.WhereIsNotBlank().JoinSpace(),
                x.Item.LevelUnitShop.IsNotBlank() ? new[] { "Unit", x.Item.LevelUnitShop }.JoinSpace() : string.Empty
            ]
        )).CreateIfValid();
    }

    private static IEnumerable<Frame> ConvertPhoneNumbers(string Original_ContactId, CardDetailsJson CardDetails, PersonDetailsJson PersonDetails)
    {
        var Addresses = new List<PhoneNumberJson>();

        // The card's entry is added before the person's, so the card's phone gets the lower index
        // and display order.
        Addresses.Add(CardDetails?.PhoneNumberList);
        Addresses.Add(PersonDetails?.PhoneNumberList);

        return Addresses.WhereIsNotNull().WithIndexes().Select(x => new Frame<PhoneAddressPacket>
        {
            Original =
            {
                Id = $"{Original_ContactId}.{x.Index}",
                Kind = GetType(x.Item.NumberType),
                DisplayOrder = x.Index,
                Subject = $"{x.Item.NumberType}",
                Location = GetLocation(x.Item.NumberType),
                PhoneNumber = new[] { x.Item.AreaCode, x.Item.Number }.WhereIsNotBlank().JoinSpace(),

                Parent = PolymorphicIds.FromContact(Original_ContactId),
            }
        }).CreateIfValid();
    }

    private static IEnumerable<Frame> ConvertEmailAddresses(string Original_ContactId, CardDetailsJson CardDetails, PersonDetailsJson PersonDetails)
    {
        // Both this method and ConvertWebAddresses index the same card-then-person list before
        // filtering by type. Email and web frames of one contact therefore never share an id
        // suffix. For example, a card email becomes ".0" and a person link becomes ".1".
        var Addresses = new List<WebAddressJson>();

        Addresses.Add(CardDetails?.WebAddressList);
        Addresses.Add(PersonDetails?.WebAddressList);

        // Entries of type Fax are sent out as email packets together with Email entries.
        return Addresses.WhereIsNotNull().WithIndexes().Where(x => x.Item.Type is WebAddressType.Email or WebAddressType.Fax).Select(x => new Frame<EmailAddressPacket>
        {
            Original =
            {
                Id = $"{Original_ContactId}.{x.Index}",
                DisplayOrder = x.Index,
                Subject = $"{x.Item.Type}",
                Location = AddressPacketLocation.Contact,

                Value = x.Item.Address,

                Parent = PolymorphicIds.FromContact(Original_ContactId),
            }
        }).CreateIfValid();
    }

    private static IEnumerable<Frame> ConvertWebAddresses(string Original_ContactId, CardDetailsJson CardDetails, PersonDetailsJson PersonDetails)
    {
        var Addresses = new List<WebAddressJson>();

        Addresses.Add(CardDetails?.WebAddressList);
        Addresses.Add(PersonDetails?.WebAddressList);

        // Only Link and Other entries become web packets. Any other type that is neither email nor
        // fax is not converted by either method.
        return Addresses.WhereIsNotNull().WithIndexes().Where(x => x.Item.Type is WebAddressType.Link or WebAddressType.Other).Select(x => new Frame<WebAddressPacket>
        {
            Original =
            {
                Id = $"{Original_ContactId}.{x.Index}",
                DisplayOrder = x.Index,
                Subject = $"{x.Item.Type}",
                Location = AddressPacketLocation.Contact,

                Value = x.Item.Address,

                Parent = PolymorphicIds.FromContact(Original_ContactId),
            }
        }).CreateIfValid();
    }

    /// <summary>
    /// Mobile maps to Assignment. Faxsimile, Home, Other and any unlisted value map to Contact. All
    /// other listed values map to Owner.
    /// </summary>
    private static AddressPacketLocation GetLocation(PhoneNumberType Value)
    {
        return Value switch
        {
            PhoneNumberType.Faxsimile => AddressPacketLocation.Contact,
            PhoneNumberType.Home => AddressPacketLocation.Contact,
            PhoneNumberType.Mobile => AddressPacketLocation.Assignment,
            PhoneNumberType.Other => AddressPacketLocation.Contact,
            PhoneNumberType.Pager => AddressPacketLocation.Owner,
            PhoneNumberType.Personal => AddressPacketLocation.Owner,
            PhoneNumberType.Private => AddressPacketLocation.Owner,
            PhoneNumberType.SchoolFaxsimile => AddressPacketLocation.Owner,
            PhoneNumberType.SchoolMobile => AddressPacketLocation.Owner,
            PhoneNumberType.SchoolPhone => AddressPacketLocation.Owner,
            PhoneNumberType.Work => AddressPacketLocation.Owner,
            PhoneNumberType.WorkFaxsimile => AddressPacketLocation.Owner,
            _ => AddressPacketLocation.Contact,
        };
    }

    /// <summary>
    /// Only Faxsimile gives Fax. Every other value, listed or not, gives Phone, including
    /// SchoolFaxsimile and WorkFaxsimile.
    /// </summary>
    private static PhoneAddressPacketKind GetType(PhoneNumberType Value)
    {
        return Value switch
        {
            PhoneNumberType.Faxsimile => PhoneAddressPacketKind.Fax,
            PhoneNumberType.Home => PhoneAddressPacketKind.Phone,
            PhoneNumberType.Mobile => PhoneAddressPacketKind.Phone,
            PhoneNumberType.Other => PhoneAddressPacketKind.Phone,
            PhoneNumberType.Pager => PhoneAddressPacketKind.Phone,
            PhoneNumberType.Personal => PhoneAddressPacketKind.Phone,
            PhoneNumberType.Private => PhoneAddressPacketKind.Phone,
            PhoneNumberType.SchoolFaxsimile => PhoneAddressPacketKind.Phone,
            PhoneNumberType.SchoolMobile => PhoneAddressPacketKind.Phone,
            PhoneNumberType.SchoolPhone => PhoneAddressPacketKind.Phone,
            PhoneNumberType.Work => PhoneAddressPacketKind.Phone,
            PhoneNumberType.WorkFaxsimile => PhoneAddressPacketKind.Phone,
            _ => PhoneAddressPacketKind.Phone
        };
    }
}
