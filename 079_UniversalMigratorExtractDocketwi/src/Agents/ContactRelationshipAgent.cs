using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Docketwise.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Docketwise.Agents
{
    /// <summary>
    /// Outputs ContactRelatedEntityPackets for ContactRelationship-based relationships.
    /// 
    /// Each relationship is paired with its reverse relationship (if any), and both are
    /// emitted as a single packet whose Parent and Child carry the respective relationship
    /// types.
    /// </summary>
    class ContactRelationshipAgent
        : Agent<Storage.Frame, Include_ContactRelatedContact>
    {
        public required ContactRelationshipCache ContactRelationships { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Storage.Frame Input, QueryExtractorInputContext InputContext)
        {
            // The frame is already fully built by GetItemsAsync, so it passes through unchanged.
            yield return Input;
        }

        protected override async IAsyncEnumerable<Storage.Frame> GetItemsAsync(CancellationToken Token)
        {
            // The working copy is taken so entries can be removed as they are emitted without
            // changing the shared cache.
            var UnemittedContacts = ContactRelationships
                .ById
                .ToDictionary(
                    static x => x.Key, 
                    static x => x.Value);

            // Each pass removes at least the Parent, so the loop always ends; a cycle of n links
            // gives at most n packets.
            while (UnemittedContacts.Count > 0)
            {
                // Grab the first available Contact relationship as the Parent.
                var Parent = UnemittedContacts.Values
                    .First();
                
                // Grab the reverse relationship, if any.
                ContactRelationship? Child = UnemittedContacts.Values
                    .Where(x =>
                        x.ChildContactId == Parent.ParentContactId &&
                        x.ParentContactId == Parent.ChildContactId)
                    .FirstOrDefault();
                
                // Mark both as handled/dealt-with.
                UnemittedContacts.Remove(Parent.Id);

                // Child is never the Parent itself unless a link joins a contact to itself, in
                // which case removing its Id twice is harmless.
                if (Child is not null) 
                    UnemittedContacts.Remove(Child.Id);

                // Build a packet which links the parent/source contact of this relationship
                // to its target contact; the reverse relationship, if any, supplies the Kind
                // of the Child.
                yield return new Frame<ContactRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = $"{Parent.Id}",
                        Parent =
                        {
                            Type = MigrationDbContextTables.ContactPacket,
                            Id = $"{Parent.ParentContactId}",
                            Kind = Parent.Type ?? RelationshipKinds.Default()
                        },
                        Child =
                        {
                            Type = MigrationDbContextTables.ContactPacket,
                            Id = $"{Parent.ChildContactId}",
                            Kind = Child?.Type ?? RelationshipKinds.Default()
                        }
                    }
                }.Create();
            }
        }
    }
}
