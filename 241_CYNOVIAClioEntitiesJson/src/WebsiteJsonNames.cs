/*
 * Fixed website type names, each paired with a RegionalizedString made from it by AsText. The Text
 * properties read the plain-name properties, and C# runs static initializers in textual order, so
 * each Text property must stay declared after its source name or it would read null.
 */
namespace CYNOVIA.Clio.Entities.Json;

public static class WebsiteJsonNames
{
		public static string Unknown { get; } = "Unknown";
		public static string Other { get; } = "Other";
		public static string Work { get; } = "Work";
		public static string Personal { get; } = "Personal";
		public static string Facebook { get; } = "Facebook";
		public static string LinkedIn { get; } = "LinkedIn";
		public static string Twitter { get; } = "Twitter";
		/// <summary>
		/// The value keeps an underscore, unlike the property name.
		/// </summary>
		public static string InstantMessenger { get; } = "Instant_Messenger";
		public static RegionalizedString UnknownText { get; } = Unknown.AsText();
		public static RegionalizedString OtherText { get; } = Other.AsText();
		public static RegionalizedString WorkText { get; } = Work.AsText();
		public static RegionalizedString PersonalText { get; } = Personal.AsText();
		public static RegionalizedString FacebookText { get; } = Facebook.AsText();
		public static RegionalizedString LinkedInText { get; } = LinkedIn.AsText();
		public static RegionalizedString TwitterText { get; } = Twitter.AsText();
		public static RegionalizedString InstantMessengerText { get; } = InstantMessenger.AsText();
}
