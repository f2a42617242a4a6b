/*
 * Extension methods read values such as created and updated timestamps, a message id and a SHA1
 * from an entity's external property list, each through a standard property definition's
 * TryGetValue. The *_WithExternal methods prefer those custom timestamps over the entity's own
 * fields, and documents can be further overridden by their latest version.
 */
using CYNOVIA.Clio.Http.Data.ExternalProperties;
namespace CYNOVIA.Clio.Entities.Json;

public static class ExternalPropertyExtensions
{
	public static ExternalPropertyState External_Properties(this IHasExternalPropertyValues This)
		=> This.External_Properties.External_Properties();

	public static ExternalPropertyState External_Properties(this IEnumerable<ExternalPropertyJson> This)
		=> new ExternalPropertyState(This);

	/// <summary>
	/// The custom created value wins whenever one is returned; otherwise the entity's own
	/// Created_At is used.
	/// </summary>
	public static DateTimeOffset Created_At_WithExternal<T>(this T This) where T: ICreated_At, IHasExternalPropertyValues
		=> This.Created_At_External() ?? This.Created_At;
	
	public static DateTimeOffset Updated_At_WithExternal<T>(this T This) where T: IUpdated_At, IHasExternalPropertyValues
	{
		DateTimeOffset value = This.Updated_At;
		DateTimeOffset? external = This.Updated_At_External();
		// A custom value equal to DateTimeOffset.MinValue is ignored, so the entity's own
		// Updated_At is kept.
		if(external is not null
		&& external > DateTimeOffset.MinValue)
			value = external ?? DateTimeOffset.MinValue;
		return value;
	}

	public static DateTimeOffset Updated_At_WithExternal(this DocumentJson This)
	{
		DateTimeOffset value = This.Updated_At_WithExternal<DocumentJson>();
		
		// A latest version numbered 2 or higher takes precedence over both the entity's own and
		// the custom updated value.
		if(This.Latest_Document_Version is not null
		&& This.Latest_Document_Version.Version_Number > 1)
			value = This.Latest_Document_Version.Updated_At;
		
		return value;
	}

	public static DateTimeOffset? Created_At_External(this IHasExternalPropertyValues This)
		=> This.External_Properties.Created_At();
	public static DateTimeOffset? Updated_At_External(this IHasExternalPropertyValues This)
		=> This.External_Properties.Updated_At();

	public static DateTimeOffset? Created_At(this IEnumerable<ExternalPropertyJson> This)
		=> StandardExternalProperties.Created_At_Custom.TryGetValue(This);

	public static DateTimeOffset? Updated_At(this IEnumerable<ExternalPropertyJson> This)
		=> StandardExternalProperties.Updated_At_Custom.TryGetValue(This);

	public static string? MessageId(this IEnumerable<ExternalPropertyJson> This)
		=> StandardExternalProperties.MessageId.TryGetValue(This);
	public static string? SHA1(this IEnumerable<ExternalPropertyJson> This)
		=> StandardExternalProperties.SHA1.TryGetValue(This);
}
