/*
 * Reads legacy rows that each describe a county and split every row into ten ShortContact entries,
 * covering the county itself, its court, two newspapers and several officials. Parser builds all
 * ten from one row. Some fields come from columns named after the contact, others from shared
 * columns such as Phone, Fax, Address, Email and Title, and some titles are fixed text. ListAsync
 * returns these records through LegacyParser.ListAsync with the query from GetScript. AllContacts
 * lets callers walk the ten entries without naming each property.
 */
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using System.Collections.Immutable;
using System.Threading;

namespace UniversalMigrator.Extract.LawBase.Legacy
{
	#region Contact6_Contact

	internal partial record Contact6_Contact:LegacyRecord<long>
	{
        /// <summary>
        /// Because the setters are private init, code outside the record can only read these
        /// contacts. Each starts as a new ShortContact, so a property is not null even when it is
        /// not set.
        /// </summary>
        public ShortContact County { get; private init; } = new ShortContact();
		public ShortContact CircuitCourt { get; private init; } = new ShortContact();
		public ShortContact CountyClerk { get; private init; } = new ShortContact();
		public ShortContact CountyNewspaper1 { get; private init; } = new ShortContact();
		public ShortContact CountyNewspaper2 { get; private init; } = new ShortContact();
		public ShortContact CountySheriff { get; private init; } = new ShortContact();
		public ShortContact MasterReferee { get; private init; } = new ShortContact();
		public ShortContact SalesOfficer { get; private init; } = new ShortContact();
		public ShortContact CountyTreasurer { get; private init; } = new ShortContact();
		public ShortContact RegistrarOfDeeds { get; private init; } = new ShortContact();

        /// <summary>
        /// Only County.Name is added to the base display, so the other nine contacts do not show in
        /// the debugger summary.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base
                .GetDebuggerDisplayBuilder(Builder)
                .Data
                    .Add(County.Name);
        }

        /// <summary>
        /// Builds a list of the ten contacts in declaration order, from County to RegistrarOfDeeds,
        /// so callers can treat every contact the same way.
        /// </summary>
        public LinkedList<ShortContact> AllContacts()
        {
            return new[]
            {
                County,
                CircuitCourt,
                CountyClerk,
                CountyNewspaper1,
                CountyNewspaper2,
                CountySheriff,
                MasterReferee,
                SalesOfficer,
                CountyTreasurer,
                RegistrarOfDeeds,
            }.ToLinkedList();
        }

        /// <summary>
        /// Builds one record from the current row, reading Id as a long for the
        /// LegacyRecord&lt;long&gt; key and each contact's Name from the column named after that
        /// contact's property.
        /// </summary>
        private static Contact6_Contact Parser(DataReaderParserContext Context)
        {
            // County and CircuitCourt are marked as companies and carry only a name. CountyClerk,
            // CountySheriff, CountyTreasurer, RegistrarOfDeeds and both newspapers get fixed
            // titles, while MasterReferee and SalesOfficer take Title from the Title column.
            // Phone, Fax, Address and Email are read from columns with those names by several
            // contacts, so, for example, CountyClerk and CountyTreasurer get the same Phone value
            // from one row. Fields set to string.Empty, such as the sheriff's Email, are never
            // read from the row.
            return new Contact6_Contact
            {
                Id = Context.TryParseLong(nameof(Id)),
                County = new ShortContact
                {
                    IsCompany = true,
                    Name = Context.TryParseString(nameof(County), true),
                },
                CircuitCourt = new ShortContact
                {
                    IsCompany = true,
                    Name = Context.TryParseString(nameof(CircuitCourt), true),
                },
                CountyClerk = new ShortContact
                {
                    IsCompany = false,
                    Name = Context.TryParseString(nameof(CountyClerk), true),
                    Title = "County Clerk",
                    Phone = Context.TryParseString(nameof(ShortContact.Phone), true),
                    Fax = Context.TryParseString(nameof(ShortContact.Fax), true),
                    Address = Context.TryParseString(nameof(ShortContact.Address), true),
                    Email = Context.TryParseString(nameof(ShortContact.Email), true),
                },
                CountyNewspaper1 = new ShortContact
                {
                    IsCompany = true,
                    Name = Context.TryParseString(nameof(CountyNewspaper1), true),
                    Title = "Publisher",
                    Phone = Context.TryParseString(nameof(CountyNewspaper1), true),
                    Fax = Context.TryParseString(nameof(CountyNewspaper1), true),
                    Address = Context.TryParseString(nameof(CountyNewspaper1), true),
                    Email = Context.TryParseString(nameof(CountyNewspaper1), true),
                },
                CountyNewspaper2 = new ShortContact
                {
                    IsCompany = true,
                    Name = Context.TryParseString(nameof(CountyNewspaper2), true),
                    Title = "Publisher",
                    Phone = Context.TryParseString(nameof(CountyNewspaper2), true),
                    Fax = Context.TryParseString(nameof(CountyNewspaper2), true),
                    Address = Context.TryParseString(nameof(CountyNewspaper2), true),
                    Email = Context.TryParseString(nameof(CountyNewspaper2), true),
                },
                CountySheriff = new ShortContact
                {
                    IsCompany = false,
                    Name = Context.TryParseString(nameof(CountySheriff), true),
                    Title = "Sheriff",
                    Phone = Context.TryParseString(nameof(ShortContact.Phone), true),
                    Fax = Context.TryParseString(nameof(ShortContact.Fax), true),
                    Address = Context.TryParseString(nameof(ShortContact.Address), true),
                    Email = string.Empty,
                },
                MasterReferee = new ShortContact
                {
                    IsCompany = false,
                    Name = Context.TryParseString(nameof(MasterReferee), true),
                    Title = Context.TryParseString(nameof(ShortContact.Title), true),
                    Phone = Context.TryParseString(nameof(ShortContact.Phone), true),
                    Fax = Context.TryParseString(nameof(ShortContact.Fax), true),
                    Address = Context.TryParseString(nameof(ShortContact.Address), true),
                    Email = Context.TryParseString(nameof(ShortContact.Email), true),
                },
                SalesOfficer = new ShortContact
                {
                    IsCompany = false,
                    Name = Context.TryParseString(nameof(SalesOfficer), true),
                    Title = Context.TryParseString(nameof(ShortContact.Title), true),
                    Phone = string.Empty,
                    Fax = string.Empty,
                    Address = Context.TryParseString(nameof(ShortContact.Address), true),
                    Email = string.Empty,
                },
                CountyTreasurer = new ShortContact
                {
                    IsCompany = false,
                    Name = Context.TryParseString(nameof(CountyTreasurer), true),
                    Title = "County Treasurer",
                    Phone = Context.TryParseString(nameof(ShortContact.Phone), true),
                    Fax = Context.TryParseString(nameof(ShortContact.Fax), true),
                    Address = Context.TryParseString(nameof(ShortContact.Address), true),
                    Email = string.Empty,
                },
                RegistrarOfDeeds = new ShortContact
                {
                    IsCompany = false,
                    Name = Context.TryParseString(nameof(RegistrarOfDeeds), true),
                    Title = "ROD",
                    Phone = Context.TryParseString(nameof(RegistrarOfDeeds), true),
                    Fax = Context.TryParseString(nameof(RegistrarOfDeeds), true),
                    Address = Context.TryParseString(nameof(RegistrarOfDeeds), true),
                    Email = string.Empty,
                },
            };
        }
		/// <summary>
		/// Same flow as the other legacy records: the query from GetScript and Parser go to
		/// LegacyParser.ListAsync, and its sequence is returned with Token passed through.
		/// </summary>
		public static IAsyncEnumerable<Contact6_Contact> ListAsync(
			string ConnectionString,
			DatabaseConnectionType ConnectionType,
			CancellationToken Token = default)
		{
			var Query = GetScript();

			return LegacyParser.ListAsync(
				ConnectionString,
				ConnectionType,
				Parser,
				Query,
				Token);
		}
	}

	#endregion

}
