/*
 * Builds the request bodies used to create profile attribute definitions. DefaultAttribute is a
 * text template with every flag off and a maximum length of 50. The lookup and note variants copy
 * it with `with` expressions and change a few fields. Each public factory copies a variant again,
 * sets the name to the first entry of the matching AttributeNames list, and wraps it in an add
 * request. ProfileAttributeIds.None (0) fills the DefaultFrom and Linked id slots when no other
 * attribute is referenced.
 */
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Inject.NetDocuments.Agents;
internal static class ProfileAttributeIds
{
	public static long None { get; }
		= 0;
}

internal static class ProfileAttributeDefinitions
{
	static long Attribute_MaxLength { get; }
		= 50;

	static AttributeDefinitionJson DefaultAttribute()
	{
		return new AttributeDefinitionJson
		{
			AllowMultipleValues = false,
			AllowPunctuation = true,
			DefaultFrom = ProfileAttributeIds.None,
			DefaultFromBehavior = AttributeDefinitionFromBehavior.None,
			DefaultToCurrentDate = false,
			DoNotCopy = false,
			ExtendLength = 0,
			ForceUppercase = false,
			HasWorkspaceTemplate = false,
			HideLookup = false,
			HideLookupFromExternalMembers = false,
			IsDynamic = false,
			IsLinkedToUsers = false,
			IsRequired = false,
			LimitTableVisibility = false,
			Linked = ProfileAttributeIds.None,
			MaxLength = Attribute_MaxLength,
			PromptIfEmpty = false,
			ReadOnly = false,
			RetainDynamicValue = false,
			Security = false,
			Type = AttributeDefinitionType.Text,
			UseLookup = false,
		};
	}

	/// <summary>
	/// Text attribute backed by a picklist lookup, shown to members but hidden from external
	/// members. Setting Type and HideLookup again repeats the template values.
	/// </summary>
	static AttributeDefinitionJson LookupAttribute()
	{
		return DefaultAttribute() with
		{
			Type = AttributeDefinitionType.Text,
			UseLookup = true,
			HideLookup = false,
			HideLookupFromExternalMembers = true,
		};
	}

	/// <summary>
	/// Only the type changes, so a note attribute keeps the template's 50-character limit and has
	/// no lookup.
	/// </summary>
	static AttributeDefinitionJson NoteAttribute()
	{
		return DefaultAttribute() with
		{
			Type = AttributeDefinitionType.Note,
		};
	}

	/// <summary>
	/// First() throws if AttributeNames.ClientList is empty, and the same holds for the other lists
	/// below.
	/// </summary>
	public static AttributeDefinitionAddRequest ClientAttribute()
	{
		return new AttributeDefinitionAddRequest
		{
			Data = LookupAttribute() with { Name = AttributeNames.ClientList.First() }
		};
	}

	/// <summary>
	/// With the default of 0, which equals ProfileAttributeIds.None, the matter attribute is not
	/// linked. To link it to the client attribute, create the client attribute first and pass its
	/// id.
	/// </summary>
	public static AttributeDefinitionAddRequest MatterAttribute(long ClientAttributeId = 0)
	{
		return new AttributeDefinitionAddRequest
		{
			Data = LookupAttribute() with
			{
				Name = AttributeNames.MatterList.First(),
				Linked = ClientAttributeId
			}
		};
	}

	public static AttributeDefinitionAddRequest CategoryAttribute()
	{
		return new AttributeDefinitionAddRequest
		{
			Data = LookupAttribute() with { Name = AttributeNames.CategoryList.First() }
		};
	}

	/// <summary>
	/// Legacy ids use the note template rather than a lookup, so no picklist is involved.
	/// </summary>
	public static AttributeDefinitionAddRequest LegacyIdAttribute()
	{
		return new AttributeDefinitionAddRequest
		{
			Data = NoteAttribute() with { Name = AttributeNames.LegacyIdList.First() }
		};
	}
}
