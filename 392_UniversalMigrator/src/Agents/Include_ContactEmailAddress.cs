using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

/// <summary>
/// Hint: Includes the email-addresses attached to a contact.
/// </summary>
public record Include_ContactEmailAddress
  : JoinPacketEngineOption<EmailAddressPacket, ContactPacket, EmailAddressPacket>;

/// <summary>
/// Hint: Includes the document template files.
/// </summary>
public record Include_DocumentTemplate : PacketEngineOption<DocumentFilePacket>;

/// <summary>
/// Hint: Includes the document drives.
/// </summary>
public record Include_DocumentDrive : PacketEngineOption<DocumentDrivePacket>;

/// <summary>
/// Hint: Includes the document shortcuts.
/// </summary>
public record Include_DocumentShortcut : PacketEngineOption<DocumentShortcutPacket>;

/// <summary>
/// Hint: Includes the document folders.
/// </summary>
public record Include_DocumentFolder : PacketEngineOption<DocumentFolderPacket>;

/// <summary>
/// Hint: Includes the document files.
/// Entry point. The join form will NOT work without these.
/// </summary>
[DynamicallyIncludes<Include_DocumentFolder>]
public record Include_DocumentFile : PacketEngineOption<DocumentFilePacket>
{
    /// <summary>
    /// The folder subject of a document whose category is not known; empty, so such a document
    /// lands in the root folder, unless set.
    /// </summary>
    public string DefaultSubjectName { get; init; } = string.Empty;
}

/// <summary>
/// Hint: Includes the document categories.
/// </summary>
public record Include_DocumentCategory : PacketEngineOption<DocumentCategoryPacket>;

/// <summary>
/// Hint: Includes the communications. 
/// Entry point. The join form will NOT work without these.
/// </summary>
public record Include_Communication : PacketEngineOption<CommunicationPacket>;

/// <summary>
/// Hint: Includes the communication's participating users.
/// 
/// Participating portion of a communication in table form.
/// Not to be confused with RelatedEntities which represents
/// relationships between tables.
/// </summary>
public record Include_CommunicationParticipatingUser
  : JoinPacketEngineOption<CommunicationParticipatingEntityPacket, CommunicationPacket, UserPacket>;

/// <summary>
/// Hint: Includes the communication's participating contacts.
/// 
/// Participating portion of a communication in table form.
/// Not to be confused with RelatedEntities which represents
/// relationships between tables.
/// </summary>
public record Include_CommunicationParticipatingContact
  : JoinPacketEngineOption<CommunicationParticipatingEntityPacket, CommunicationPacket, ContactPacket>;

/// <summary>
/// Hint: Includes the communication's participating email-addresses.
/// 
/// Participating portion of a communication in table form.
/// Not to be confused with RelatedEntities which represents
/// relationships between tables.
/// </summary>
public record Include_CommunicationParticipatingEmailAddress
  : JoinPacketEngineOption<CommunicationParticipatingEmailAddressPacket, CommunicationPacket, CommunicationParticipatingEmailAddressPacket>;

/// <summary>
/// Hint: Includes the communication's participating phone-numbers.
/// 
/// Participating portion of a communication in table form.
/// Not to be confused with RelatedEntities which represents
/// relationships between tables.
/// </summary>
public record Include_CommunicationParticipatingPhoneNumber
  : JoinPacketEngineOption<CommunicationParticipatingPhoneNumberPacket, CommunicationPacket, CommunicationParticipatingPhoneNumberPacket>;

/// <summary>
/// Hint: Includes the communication's related matters.
/// 
/// This is the related-entities portion of communications.
/// </summary>
public record Include_CommunicationRelatedMatter
  : JoinPacketEngineOption<CommunicationRelatedEntityPacket, CommunicationPacket, MatterPacket>;

/// <summary>
/// Hint: Includes the communication's related contacts.
/// 
/// This is the related-entities portion of communications.
/// </summary>
public record Include_CommunicationRelatedContact
  : JoinPacketEngineOption<CommunicationRelatedEntityPacket, CommunicationPacket, ContactPacket>;

/// <summary>
/// Hint: Includes the communication's related document-files.
/// 
/// This is the related-entities portion of communications.
/// </summary>
public record Include_CommunicationRelatedDocumentFile
  : JoinPacketEngineOption<CommunicationRelatedDocumentFilePacket, CommunicationPacket, DocumentFilePacket>;

/// <summary>
/// Hint: Includes the text-snippets.
/// </summary>
public record Include_TextSnippet : PacketEngineOption<TextSnippetPacket>;
