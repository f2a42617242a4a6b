/*
 * Sets the default weights for the contact completeness score: a name counts 10, and each email or
 * postal address 4, each phone number 3, and each messenger or web address 1.
 */
namespace UniversalMigrator.Storage;

public static class ContactPacketCompletenessMetrics {
	public static ContactPacketCompletenessMetric Default { get; } = new() {
		Name = 10,
		EmailAddresses = 4,
		PostalAddresses = 4,
		PhoneNumbers = 3,
		InstantMessengers = 1,
		WebAddresses = 1,
	};
}

public record ContactPacketCompletenessMetric : DisplayRecord {
	public int Name { get; init; }
	public int EmailAddresses { get; init; }
	public int PostalAddresses { get; init; }
	public int PhoneNumbers { get; init; }
	public int InstantMessengers { get; init; }
	public int WebAddresses { get; init; }
}
