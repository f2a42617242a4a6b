/*
 * Reads user rows from a legacy database into immutable User records. ListAsync takes the user
 * list query from Strings and passes it to LegacyParser.ListAsync, along with the connection
 * details and the private Parser delegate, and returns the resulting async stream. Parser fills
 * every required property from a DataReaderParserContext. GetDebuggerDisplayBuilder extends the
 * base display with the user's names, email and status flags.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using DatabaseConnectionType = UniversalMigrator.Storage.DatabaseConnectionType;
using LegacyParser = UniversalMigrator.Storage.Legacy.LegacyParser;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Prevail.Legacy
{
    /// <summary>
    /// Keyed by the string Id inherited from LegacyRecord. Every property is required and
    /// init-only, so an instance has to be built in a single object initializer, as Parser does.
    /// </summary>
    internal record User : LegacyRecord<string>
    {
        public required bool IsActive { get; init; }

        public required bool Deleted { get; init; }

        public required string Login { get; init; }

        public required string FullName { get; init; }

        public required string FirstName { get; init; }

        public required string MiddleName { get; init; }

        public required string LastName { get; init; }

        public required string Initials { get; init; }

        public required string Prefix { get; init; }

        public required string Suffix { get; init; }

        public required string Title { get; init; }

        public required decimal Rate { get; init; }

        public required ImmutableArray<string> PhoneNumbers { get; init; }

        public required string Email { get; init; }

        public required string Website { get; init; }

        public required string Notes { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Adds the first, middle and last names as one data group, the email as a postfix, and
            // the active and deleted flags as status, on top of what the base builder shows.
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add((IEnumerable<string>)new[] { FirstName, MiddleName, LastName }).Postfix.Add(Email).Status.IsEnabled(IsActive).Status.IsDeleted(Deleted);
        }

        private static User Parser(DataReaderParserContext Context)
        {
            // Reads the five phone columns in order and applies WhereIsNotBlank before converting
            // to an immutable array, so PhoneNumbers holds only what that step keeps.
            ImmutableArray<string> immutableArray = ImmutableArray.ToImmutableArray(new string[5]
            {
                Context.TryParseString(Strings.UserPhone1Column(), true),
                Context.TryParseString(Strings.UserPhone2Column(), true),
                Context.TryParseString(Strings.UserPhone3Column(), true),
                Context.TryParseString(Strings.UserPhone4Column(), true),
                Context.TryParseString(Strings.UserPhone5Column(), true)
            }.WhereIsNotBlank());
            // Login reads the same id column as Id, so both properties carry the same value for a
            // row. Rate and the two flags use the typed decimal and bool readers, and every other
            // scalar is read as a string.
            return new User
            {
                Id = Context.TryParseString(Strings.UserIdColumn(), true),
                Deleted = Context.TryParseBool(Strings.UserDeletedColumn()),
                IsActive = Context.TryParseBool(Strings.UserActiveColumn()),
                FullName = Context.TryParseString(Strings.UserFullNameColumn(), true),
                FirstName = Context.TryParseString(Strings.UserFirstNameColumn(), true),
                MiddleName = Context.TryParseString(Strings.UserMiddleNameColumn(), true),
                LastName = Context.TryParseString(Strings.UserLastNameColumn(), true),
                Login = Context.TryParseString(Strings.UserIdColumn(), true),
                Initials = Context.TryParseString(Strings.UserInitialsColumn(), true),
                Title = Context.TryParseString(Strings.UserTitleColumn(), true),
                Email = Context.TryParseString(Strings.UserEmailColumn(), true),
                Website = Context.TryParseString(Strings.UserWebsiteColumn(), true),
                Notes = Context.TryParseString(Strings.UserNotesColumn(), true),
                Rate = Context.TryParseDecimal(Strings.UserRateColumn()),
                Prefix = Context.TryParseString(Strings.UserPrefixColumn(), true),
                Suffix = Context.TryParseString(Strings.UserSuffixColumn(), true),
                PhoneNumbers = immutableArray
            };
        }

        public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
        {
            // The query text comes from Strings, and Parser is the delegate LegacyParser uses to
            // turn a reader context into a User.
            string commandText = Strings.UserListQuery();
            return LegacyParser.ListAsync<User>(ConnectionString, ConnectionType, Parser, commandText, Token);
        }
    }
}
