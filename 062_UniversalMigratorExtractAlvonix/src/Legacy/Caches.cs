/*
 * Declares one cache class per record kind, each a plain subclass of Cache<T> with that record as
 * T. A separate named type per kind lets a consumer declare the exact cache it needs as a property
 * type, as UserAgent does with UserTypeCache.
 */
namespace UniversalMigrator.Extract.Alvonix.Legacy;

// The record kinds that the agents look up by id; each adds no members to the base cache.

internal class ContactCache : Cache<Contact>
{
}

internal class ContactTypeCache : Cache<ContactTypePicklistOption>
{
}

internal class ContactAddressTypeCache : Cache<ContactAddressTypePicklistOption>
{
}

internal class ContactAddressUnitTypeCache : Cache<ContactAddressUnitTypePicklistOption>
{
}

internal class ContactCustomFieldDefinitionCache : Cache<ContactCustomFieldDefinition>
{
}

internal class ContactEthnicityCache : Cache<ContactEthnicityPicklistOption>
{
}

internal class ContactGenderCache : Cache<ContactGenderPicklistOption>
{
}

internal class ContactEyeColorCache : Cache<ContactEyeColorPicklistOption>
{
}

internal class ContactHairColorCache : Cache<ContactHairColorPicklistOption>
{
}

internal class ContactRelationshipTypeCache : Cache<ContactRelationshipType>
{
}

internal class ContactRoleCache : Cache<ContactRolePicklistOption>
{
}

internal class CustomFieldTypeCache : Cache<CustomFieldTypePicklistOption>
{
}

/// <summary>
/// Folders have two caches, one for the contact folder record and one for the matter folder record,
/// so each folder id is looked up in the cache of its own kind.
/// </summary>
internal class DocumentFolder_ForContact_Cache : Cache<DocumentFolder_ForContact>
{
}

internal class DocumentFolder_ForMatter_Cache : Cache<DocumentFolder_ForMatter>
{
}
