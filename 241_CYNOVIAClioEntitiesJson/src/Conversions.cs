/*
 * Turns contact and user records into the shared ContactOrUserJson reference, copying only the Id
 * and setting Type by which overload runs.
 */
namespace CYNOVIA.Clio.Entities.Json;

public static class Conversions
{
	public static ContactOrUserJson ToContactOrUserJson(this ContactJson This)
	{
		return new ContactOrUserJson { Id = This.Id, Type = ContactOrUserType.Contact };
	}

	public static ContactOrUserJson ToContactOrUserJson(this UserJson This)
	{
		return new ContactOrUserJson { Id = This.Id, Type = ContactOrUserType.User };
	}
}
