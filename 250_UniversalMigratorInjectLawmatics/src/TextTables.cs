// The text of these tables is not in this repository: the service's built-in contact field names,
// the company role and the relationship name of participants, the invoice ids that mark entries
// without an invoice or of the first import, the placeholder phone number and the name of the
// matter-and-invoice join. Each constant gives its own name.

namespace UniversalMigrator.Inject.Lawmatics.Agents;

internal static class CustomFieldDefinitionJsonCoreFieldName
{
	public const string Biography = nameof(Biography);
	public const string Birth_Date = nameof(Birth_Date);
	public const string Citizenship_Country = nameof(Citizenship_Country);
	public const string DriversLicense_Number = nameof(DriversLicense_Number);
	public const string Employer_Name = nameof(Employer_Name);
	public const string Hobbies = nameof(Hobbies);
	public const string Name_Nickname = nameof(Name_Nickname);
	public const string Occupation = nameof(Occupation);
	public const string SocialSecurityNumber = nameof(SocialSecurityNumber);
}

internal static class CompanyRoles
{
	public const string Company = nameof(Company);
}

internal static class SchemaEx
{
	public const string RelationshipName = nameof(RelationshipName);
}

internal static class NoInvoiceMarker
{
	public const string ZZ = nameof(ZZ);
}

internal static class Nil
{
	public const string Constant = nameof(Constant);
}

internal static class _
{
	public const string Initial_Import_Id = nameof(Initial_Import_Id);
}

internal static class PhoneNumbers
{
	internal static class None
	{
		public const string Number = nameof(Number);
	}
}

internal static class Types
{
	public const string MatterAndInvoice = nameof(MatterAndInvoice);
}
