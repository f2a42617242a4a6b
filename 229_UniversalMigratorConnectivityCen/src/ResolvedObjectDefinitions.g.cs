namespace UniversalMigrator.Connectivity.CenterBase;

// The resolved definitions of the built-in record types, each binding the resolved object
// definition to its field set, as ResolvedActivityDefinition does.

public record ResolvedContactDefinition : ResolvedObjectDefinition<ResolvedContactFieldSet>;

public record ResolvedEmailAddressDefinition : ResolvedObjectDefinition<ResolvedEmailAddressFieldSet>;

public record ResolvedEventEntryDefinition : ResolvedObjectDefinition<ResolvedEventEntryFieldSet>;

public record ResolvedInvoiceDefinition : ResolvedObjectDefinition<ResolvedInvoiceFieldSet>;

public record ResolvedLinkedNameDefinition : ResolvedObjectDefinition<ResolvedLinkedNameFieldSet>;

public record ResolvedMatterDefinition : ResolvedObjectDefinition<ResolvedMatterFieldSet>;

public record ResolvedNoteDefinition : ResolvedObjectDefinition<ResolvedNoteFieldSet>;

public record ResolvedPhoneNumberDefinition : ResolvedObjectDefinition<ResolvedPhoneNumberFieldSet>;

public record ResolvedPostalAddressDefinition : ResolvedObjectDefinition<ResolvedPostalAddressFieldSet>;

public record ResolvedPotentialNewClientDefinition : ResolvedObjectDefinition<ResolvedPotentialNewClientFieldSet>;

public record ResolvedUserContactDefinition : ResolvedObjectDefinition<ResolvedUserContactFieldSet>;

public record ResolvedUserDefinition : ResolvedObjectDefinition<ResolvedUserFieldSet>;
