/*
 * Merges the contact-owned and user-owned notification-method maps into one lookup whose value is
 * the owner typed as object, so callers check whether it is a ContactJson or a UserJson.
 */
using System.Collections.Generic;
using CYNOVIA.Clio.Entities.Json;

namespace UniversalMigrator.Common.Clio.Agents
{
    public class NotificationMethod_To_Owner_ApiCache : AsyncDictionary<NotificationMethodJson, object, (NotificationMethodJson NotificationMethodJson, object OwnerJson)>
    {
        public required NotificationMethod_To_ContactOwner_ApiCache Contacts { protected get; init; }
        /// <summary>
        /// Both sources are required init properties, so each must be set when the cache is
        /// constructed.
        /// </summary>
        public required NotificationMethod_To_UserOwner_ApiCache Users { protected get; init; }

        protected override NotificationMethodJson GetId((NotificationMethodJson NotificationMethodJson, object OwnerJson) Input)
        {
            return Input.NotificationMethodJson;
        }

        protected override object GetValue((NotificationMethodJson NotificationMethodJson, object OwnerJson) Input)
        {
            return Input.OwnerJson;
        }

        protected override async IAsyncEnumerable<(NotificationMethodJson NotificationMethodJson, object OwnerJson)> GetValuesAsync()
        {
            // Contact pairs come first, then user pairs; each ById entry is deconstructed into
            // method and owner.
            foreach (var (X, Y) in Contacts.ById)
            {
                yield return (X, Y);
            }

            foreach (var (X, Y) in Users.ById)
            {
                yield return (X, Y);
            }
        }
    }
}
