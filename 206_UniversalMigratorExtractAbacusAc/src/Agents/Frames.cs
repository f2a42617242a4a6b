namespace UniversalMigrator.Extract.AbacusAccounting.Agents;

// The frames of the contact packets under the names that the contact agent gives them.

internal class ContactPacket_Frame : Frame<ContactPacket>;

internal class PostalAddressPacket_Frame : Frame<PostalAddressPacket>;

internal class EmailAddressPacket_Frame : Frame<EmailAddressPacket>;

internal class PhoneAddressPacket_Frame : Frame<PhoneAddressPacket>;
