/*
 * An agent over plain objects that looks up three fixed source ids through the account and contact
 * caches, and passes any item it converts through unchanged.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Agents;

namespace UniversalMigrator.Extract.PracticePanther.Agents
{
    internal class TestAgent :
        Agent <
            Object,
            Include_Any >
    {
        /// <summary>
        /// Required init-only dependencies that must be set at construction; GetItemsAsync reads
        /// the two caches.
        /// </summary>
        public required Include_TestCode
            Include_TestCode
        { protected get; init; }

        public required AccountCache
            Accounts { protected get; init; }

        public required ContactCache
            Contacts { protected get; init; }

        protected override async
        IAsyncEnumerable <
            Object > ConvertItemAsync (
            Object Input,
            QueryExtractorInputContext InputContext
            )
        {
            // The input is returned as-is, as a single item with no conversion.
            var iReturnValue =
                Input;

            yield return
                iReturnValue;

            yield break;
        }

        protected override async
        IAsyncEnumerable <
            Object > GetItemsAsync (
            CancellationToken Token
            )
        {
            var AttorneyId = "5418763538272256";
            var ClientId = "4525348088283136";
            var SubClientId = "5410099739410432";

            // The attorney id goes through GetAccountOrContactId, while both client ids go through
            // GetContactOrAccountId; each call is given both caches.
            var AttorneyRealId = GetAccountOrContactId (
                Accounts,
                Contacts,
                AttorneyId
                );

            var ClientRealId = GetContactOrAccountId (
                Accounts,
                Contacts,
                ClientId
                );

            var SubClientRealId = GetContactOrAccountId (
                Accounts,
                Contacts,
                SubClientId
                );

            // No items are yielded, so enumeration ends after the three lookups.
            yield break;
        }
    }
}
