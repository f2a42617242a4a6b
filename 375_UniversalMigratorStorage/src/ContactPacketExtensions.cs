/*
 * Scores how complete a contact is from its name and the number of its attached addresses, using
 * weights from a ContactPacketCompletenessMetric.
 */
namespace UniversalMigrator.Storage;

public static class ContactPacketExtensions {

	/// <summary>
	/// Adds Metric.Name when the final computed full name is not blank, then adds each list's count
	/// times its weight. A null metric uses the default weights, a null frame scores 0 and a null
	/// list counts 0. Example with default weights, a name, two emails and one phone: 10 + 2*4 +
	/// 1*3 = 21.
	/// </summary>
	public static int CalculateCompleteness(
		this Frame<ContactPacket> This,
		ContactPacketCompletenessMetric Metric,
		IEnumerable<Frame<EmailAddressPacket>>? EmailAddresses,
		IEnumerable<Frame<PostalAddressPacket>>? PostalAddresses,
		IEnumerable<Frame<PhoneAddressPacket>>? PhoneAddresses,
		IEnumerable<Frame<SocialAddressPacket>>? InstantMessengers,
		IEnumerable<Frame<WebAddressPacket>>? WebAddresses
	) {
		int retval = 0;
		Metric ??= ContactPacketCompletenessMetrics.Default;
		if (This is not null) {
			if (This.Final.FullName_Computed().IsNotBlank()) {
				retval += Metric.Name;
			}

			retval += (EmailAddresses?.EmptyIfNull().Count() ?? 0) * Metric.EmailAddresses;
			retval += (PostalAddresses?.EmptyIfNull().Count() ?? 0) * Metric.PostalAddresses;
			retval += (PhoneAddresses?.EmptyIfNull().Count() ?? 0) * Metric.PhoneNumbers;
			retval += (InstantMessengers?.EmptyIfNull().Count() ?? 0) * Metric.InstantMessengers;
			retval += (WebAddresses?.EmptyIfNull().Count() ?? 0) * Metric.WebAddresses;
		}

		return retval;
	}
}
