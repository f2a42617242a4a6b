/*
 * Converts one legacy party record into up to four packets, yielded in this order: a contact
 * packet, a participation in the party's own contact category, a participation in the fixed vendor
 * category when the party is flagged as a vendor, and a group-membership link to its parent
 * contact. Each packet has its own include setting, each checked with false, but both category
 * participations share one setting. The contact id and its type are computed once and reused as
 * the participant and child references, so every packet points at the same contact. The category
 * cache is read only to decide whether the full name is parsed as a person's name.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dalriro.Agents;

//
// Agent for converting legacy Party (Dalriro Contact) to ContactPacket,
// ContactCategoryParticipatingEntityPacket, and ContactRelatedEntityPacket
//
internal class PartyAgent : Agent<Party, Include_Any>
{
    //
    // Required
    //
    public required Include_Contact                              Include_Contact                              { protected get; init; }
    /// <summary>
    /// Gates both the own-category participation and the vendor-category participation, so turning
    /// it off suppresses both.
    /// </summary>
    public required Include_ContactCategoryParticipatingContact  Include_ContactCategoryParticipatingContact  { protected get; init; }
    public required Include_ContactRelatedContact                Include_ContactRelatedContact                { protected get; init; }
    /// <summary>
    /// Looked up by the party's category id. A missing dictionary or a missing entry gives a null
    /// option, which is handled the same as a non-person category.
    /// </summary>
    public required ContactCategoryCache                         ContactCategoryCache                         { protected get; init; }

    //
    // Convert party to contact, category participants, and related contact packets
    //
    protected override async IAsyncEnumerable<object> ConvertItemAsync( Party Input, QueryExtractorInputContext InputContext )
    {
        // Shared by every packet this party produces: it is the contact packet's Id, the category
        // participant's Id and the related link's child Id.
        string Id        = GetPartyId( Input.Id );
        // The contact table name serves as the Type on every reference to this contact, including
        // the parent reference, which assumes the parent is also a contact.
        string IdType    = MigrationDbContextTables.ContactPacket;

        //
        // If instructed, create contact packet
        //
        if( Include_Contact.IsEnabled( false ) )
        {
            //
            // Determine contact category option and parse person name if applicable
            //
            ContactCategoryOption? Option    = ContactCategoryCache.ById?.TryGetValue( Input.ContactCategory_Id )?.ContactCategoryOption;
            // These defaults stay in place, with Kind left as Unknown and all name parts empty,
            // unless the category resolves to Person.
            var Kind                         = ContactPacketKind.Unknown;
            var Prefix                       = string.Empty;
            var FirstName                    = string.Empty;
            var MiddleName                   = string.Empty;
            var LastName                     = string.Empty;
            var Suffix                       = string.Empty;

            if( Option == ContactCategoryOption.Person )
            {
                // Splits FullName into a kind and five name parts, so only person contacts get
                // structured names.
                ContactPacket.ParsePersonName( Input.FullName, out Kind, out Prefix, out FirstName, out MiddleName, out LastName, out Suffix );
            }

            //
            // Map contact fields
            //
            PacketStatus  Status   = Input.IsActive  ? PacketStatus.Current : PacketStatus.Future;
            // Deletion overrides activity. An active, non-deleted party becomes Current. An
            // inactive, non-deleted party becomes Future. Any deleted party becomes Deleted,
            // whatever its IsActive value.
            Status                 = Input.IsDeleted ? PacketStatus.Deleted : Status;

            // Both timestamps are shifted to the target time zone. The whole input record is
            // serialized into Source.Content alongside the mapped fields.
            var ContactFrame       = new Frame<ContactPacket>
            {
                Original = 
                {
                    Status                     = Status,
                    Id                         = Id,
                    Kind                       = Kind,
                    ReferenceCode              = Input.ReferenceCode,
                    Prefix                     = Prefix,
                    FirstName                  = FirstName,
                    MiddleName                 = MiddleName,
                    LastName                   = LastName,
                    Suffix                     = Suffix,
                    Created                    =
                    {
                        At                     = Input.Created_At.WithTimeZone( TargetTimeZone.Value ),
                    },
                    Updated                    =
                    {
                        At                     = Input.Updated_At.WithTimeZone( TargetTimeZone.Value ),
                    }
                },
                Source             = { Content = SerializeToString( Input ) },
            }.Create<ContactPacket>();

            yield return ContactFrame;
        }

        //
        // If instructed, create contact category participating entity packet
        //
        if( Include_ContactCategoryParticipatingContact.IsEnabled( false ) )
        {
            // The category id is mapped the same way as the category packets' own ids, so the
            // participation refers to an existing category packet.
            string CategoryPacketId   = GetContactCategoryId( Input.ContactCategory_Id );

            // The aggregate id combines the contact id first and the category id second.
            var ParticipatingPacket   = new Frame<ContactCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id                  = Frame.AggregateId( Id, CategoryPacketId ),
                    ContactCategory     = { Id = CategoryPacketId },
                    Participant         = { Type = IdType, Id = Id },
                }
            }.CreateIfValid<ContactCategoryParticipatingEntityPacket>();

            yield return ParticipatingPacket;
        }

        //
        // If instructed, create vendor category participating entity packet
        //
        if( Include_ContactCategoryParticipatingContact.IsEnabled( false )
            && Input.IsVendor )
        {
            // Resolved from a fixed category name rather than from the cache, so a vendor's
            // participation does not depend on its own category.
            string CategoryPacketId   = GetStaticContactCategoryId( ContactCategoryPacketNames.Vendor );

            // The aggregate id here puts the category id first and the contact id second.
            var ParticipatingPacket   = new Frame<ContactCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id                  = Frame.AggregateId( CategoryPacketId, Id ),
                    ContactCategory     = { Id = CategoryPacketId },
                    Participant         = { Type = IdType, Id = Id },
                }
            }.Create<ContactCategoryParticipatingEntityPacket>();

            yield return ParticipatingPacket;
        }

        //
        // If instructed, create contact related entity packet
        //
        if( Include_ContactRelatedContact.IsEnabled( false ) )
        {
            // The parent id goes through the same GetPartyId mapping as the contact's own id, so
            // it matches the id on the parent's contact packet.
            string ParentId   = GetPartyId( Input.ParentContact_Id );

            // The parent side is marked Group and the child side GroupMember, each using the same
            // value for Kind and Role. The link id aggregates the parent id, then the child id.
            var RelatedPacket = new Frame<ContactRelatedEntityPacket>
            {
                Original =
                {
                    Id          = Frame.AggregateId( ParentId, Id ),
                    Parent      =
                    {
                        Type    = IdType,
                        Id      = ParentId,
                        Kind    = ContactRelatedEntityPacketKind.Group,
                        Role    = ContactRelatedEntityPacketKind.Group,
                    },
                    Child       =
                    {
                        Type    = IdType,
                        Id      = Id,
                        Kind    = ContactRelatedEntityPacketKind.GroupMember,
                        Role    = ContactRelatedEntityPacketKind.GroupMember,
                    },
                }
            }.CreateIfValid<ContactRelatedEntityPacket>();

            yield return RelatedPacket;
        }
    }
}
