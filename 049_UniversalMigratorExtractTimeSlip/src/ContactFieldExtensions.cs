/*
 * Turns a ContactField choice into a string, read either from the contact itself or from its Name
 * record, and gives an empty string for any choice not mapped here.
 */
using UniversalMigrator.Extract.TimeSlips.Legacy;

namespace UniversalMigrator.Extract.TimeSlips;

static class ContactFieldExtensions
{
	/// <summary>
	/// Name-based choices go through NameFieldExtensions, which returns empty for a null Name. Id
	/// is formatted with string interpolation.
	/// </summary>
	public static string GetValue(this ContactField Field, Name Name, ClientMatter Contact)
	{
		return Field switch
		{
			ContactField.Id => $"{Contact.Id}",
			ContactField.Name_Nickname1 => NameFieldExtensions.GetValue(NameField.Nickname1, Name),
			ContactField.Name_Nickname2 => NameFieldExtensions.GetValue(NameField.Nickname2, Name),
			ContactField.Name_FullName => NameFieldExtensions.GetValue(NameField.FullName, Name),
			ContactField.Contact_InReferenceTo => Contact.InReferenceTo,
			ContactField.Contact_Address1_Line1 => Contact.Address1_Line1,
			_ => String.Empty
		};
	}
}
