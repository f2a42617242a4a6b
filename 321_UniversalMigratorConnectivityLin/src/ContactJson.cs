/*
 * Describes a contact with non-nullable name and public-identifier strings, an optional headline
 * and address, a birth date, an email address and three optional arrays of messengers, phone
 * numbers and websites. The debugger display puts the public identifier in its id part and the
 * first and last names in its data part. GetChildren gathers the nested JSON records so the whole
 * contact can be walked as a tree.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LinkedIn
{
    public record ContactJson : DynamicJson
    {
        public string PublicIdentifier { get; init; } = null!;

        public string FirstName { get; init; } = null!;

        public string LastName { get; init; } = null!;

        public string? Headline { get; init; }

        public string? Address { get; init; }

        public DateJson BirthDateOn { get; init; } = null!;

        public EmailAddressJson EmailAddress { get; init; } = null!;

        public ImmutableArray<InstantMessengerJson>? InstantMessengers { get; init; }

        public ImmutableArray<PhoneNumberContainerJson>? PhoneNumbers { get; init; }

        public ImmutableArray<WebsiteJson>? Websites { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Id.Add(PublicIdentifier)
                .Data.Add(FirstName, LastName);

        /// <summary>
        /// The two single child records go in first, then the three arrays in fixed order, so
        /// children come out as birth date, email, messengers, phones, websites.
        /// </summary>
        public override IEnumerable<DynamicJson> GetChildren()
        {
            var Children = new List<DynamicJson> 
            {
                BirthDateOn,
                EmailAddress
            };
            Children.Add(InstantMessengers);
            Children.Add(PhoneNumbers);
            Children.Add(Websites);
            return Children.WhereIsNotNull();
        }
    }
}
