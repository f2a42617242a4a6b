/*
 * Caches user rows and, after the base initialization, indexes them by email, both exactly and
 * ignoring case. It also indexes them, ignoring case, by every formatted form of each user's name,
 * so a user can be found under several name keys but only one email key.
 */
namespace UniversalMigrator.Storage.InMemory
{
    public class User_Rows : Row_Cache<UserPacket>
    {
        public TreeTable<Frame<UserPacket>, string, Frame<UserPacket>> ByEmail { get; private set; }
        public TreeTable<Frame<UserPacket>, string, Frame<UserPacket>> ByEmail_CaseInsensitive { get; private set; }
        public TreeTable<KeyValuePair<string,Frame<UserPacket>>, string, Frame<UserPacket>> ByName_CaseInsensitive { get; private set; }

        public User_Rows(
            Func<MigrationDbContext> ContextFactory
            ) : base(ContextFactory)
        {
            ByEmail = new();
            ByEmail_CaseInsensitive = new();
            ByName_CaseInsensitive = new();
        }

        protected override async Task InitializeAsync()
        {
            await base.InitializeAsync();

            ByEmail = ById.Values.ToTreeTable(x => x.Final.Email, x => x);
            ByEmail_CaseInsensitive = ById.Values.ToTreeTable(x => x.Final.Email, StringComparer.InvariantCultureIgnoreCase, x => x);

            // Each user's name parts become a PersonName whose Middle holds the middle name only
            // after WhereIsNotBlank filtering. The default formatter then yields a sequence of
            // name strings, and SelectMany pairs each string with the same user frame, so a user
            // with three formatted names adds three entries.
            ByName_CaseInsensitive = ById.Values
                .Select(item => new
                {
                    item,
                    Name = new PersonName()
                    {
                        First = item.Final.FirstName,
                        Middle = new[] { item.Final.MiddleName }.WhereIsNotBlank().ToImmutableArray(),
                        Last = item.Final.LastName,
                        Prefix = item.Final.Prefix,
                        Suffix = item.Final.Suffix,
                    }
                })
                .Select(a => new
                {
                    a,
                    Formats = EntityNameFormatters.Default.Format(a.Name)
                })
                .SelectMany(a => a.Formats, (a, y) => KeyValuePair.Create(y, a.a.item))
                .ToTreeTable(x => x.Key, StringComparer.InvariantCultureIgnoreCase, x => x.Value);
        }
    }
}
