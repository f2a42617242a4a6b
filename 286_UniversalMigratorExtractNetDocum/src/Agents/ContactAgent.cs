/*
 * Turns NetDocuments attribute options into contact frames. GetItemsAsync streams the options from
 * the injected Cache query. ConvertItemAsync takes one option, builds a full name, splits it into
 * name parts and yields a single frame.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.NetDocuments.Agents
{
    using AttributeOption = Connectivity.NetDocuments.AttributeOptionJson;

    internal class ContactAgent
        : Agent<AttributeOption, UniversalMigrator.Agents.Include_Any>
    {
        #region Settings

        public required UniversalMigrator.Agents.Include_Contact Include_Contact { protected get; init; }

        #endregion

        #region Cache

        public required UniversalMigrator.Common.NetDocuments.Agents.ContactAttributeOptionApiQuery Cache { protected get; init; }

        #endregion

        protected async override IAsyncEnumerable<object> ConvertItemAsync(AttributeOption Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext, AgentContext AgentContext)
        {
            // When contact extraction is disabled, each option yields no frames.
            if (!Include_Contact.IsEnabled())
                yield break;

            var Key = Input.Key;
            var Description = Input.Description;
            // Description is preferred and Key is the fallback when Description is blank: "Jane
            // Doe" with key "JD1" gives "Jane Doe", while a blank description gives "JD1".
            var FullName = new[] { Description, Key }.WhereIsNotBlank().Coalesce();

            ContactPacket.ParseName(FullName,
                out var Kind,
                out var Prefix,
                out var FirstName,
                out var MiddleName,
                out var LastName,
                out var Suffix);

            // Key fills both Id and ReferenceCode, and the serialized raw option is kept in Source
            // beside the parsed name parts.
            var Frame = new Frame<ContactPacket>
            {
                Original = { Id = Key, Kind = Kind, ReferenceCode = Key, FullName = FullName, Prefix = Prefix, FirstName = FirstName, MiddleName = MiddleName, LastName = LastName, Suffix = Suffix },
                Source = { Content = Serialize(Input) },
            }.Create();

            yield return Frame;
        }

        /// <summary>
        /// The options come straight from Cache, which is used as an async sequence of options.
        /// </summary>
        protected override IAsyncEnumerable<AttributeOption> GetItemsAsync(CancellationToken Token)
            => this.Cache;
    }
}
