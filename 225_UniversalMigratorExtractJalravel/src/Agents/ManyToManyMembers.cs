/*
 * Holds the names passed to ManyToManyFilter as link attributes and child class models. Each value
 * is a member name produced by nameof, which the filter uppercases, so Entity_Parties is compared
 * as ENTITY_PARTIES.
 */
namespace UniversalMigrator.Extract.Jalravel.Agents
{
    internal static class ManyToManyMembers
    {
        public static string Party { get; } = nameof(Party);

        /// <summary>
        /// nameof(Party) gives Party, so this holds the same text as the Party member.
        /// </summary>
        public static string Party_Party { get; } = nameof(Party);

        public static string Entity { get; } = nameof(Entity);

        public static string Entity_PostalAddresses { get; } = nameof(Entity_PostalAddresses);

        public static string Entity_PhoneAddresses { get; } = nameof(Entity_PhoneAddresses);

        public static string Entity_Parties { get; } = nameof(Entity_Parties);

        public static string PostalAddresses { get; } = nameof(PostalAddresses);

        public static string PhoneAddresses { get; } = nameof(PhoneAddresses);

        public static string Client { get; } = nameof(Client);

        public static string Client_ClientName { get; } = nameof(Client_ClientName);

        public static string Client_BillingContact { get; } = nameof(Client_BillingContact);
    }
}
