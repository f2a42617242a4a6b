/*
 * Builds an option-list request for a profile attribute that uses a lookup, picking the parent or
 * child request type by whether the attribute is a child lookup. The two overloads apply the same
 * rules to the two attribute definition types.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public static class AttributeOptionListRequests
{
	public static AttributeOptionListRequest? FromProfileAttribute(AttributeDefinitionJson Attribute,
	                                                               string Repository)
	{
		AttributeOptionListRequest? ret = null;

		// Yields null when the attribute is null, the repository is blank, or the attribute does
		// not use a lookup.
		if (Attribute is not null && Repository.IsNotBlank() && Attribute.UseLookup)
		{
			// Both request types carry the same attribute Id and repository; only the record type
			// differs.
			if (!Attribute.IsChildLookup())
				ret = new ParentAttributeOptionListRequest()
				      {
					      ProfileAttributeId = Attribute.Id,
					      RepositoryId       = Repository,
				      };
			else
				ret = new ChildAttributeOptionListRequest()
				      {
					      ProfileAttributeId = Attribute.Id,
					      RepositoryId       = Repository,
				      };
		} //if

		return ret;
	} //FromProfileAttribute()

	public static AttributeOptionListRequest? FromProfileAttribute(CabinetAttributeDefinitionJson Attribute,
	                                                               string Repository)
	{
		AttributeOptionListRequest? ret = null;

		// Same checks as the other overload.
		if (Attribute is not null && Repository.IsNotBlank() && Attribute.UseLookup)
		{
			if (!Attribute.IsChildLookup())
				ret = new ParentAttributeOptionListRequest()
				      {
					      ProfileAttributeId = Attribute.Id,
					      RepositoryId       = Repository,
				      };
			else
				ret = new ChildAttributeOptionListRequest()
				      {
					      ProfileAttributeId = Attribute.Id,
					      RepositoryId       = Repository,
				      };
		} //if

		return ret;
	} //FromProfileAttribute()
} //Class AttributeOptionListRequests
