using System.Reflection;

namespace UniversalMigrator.Agents;

public static class AsyncInitializerExtensions
{
	/// <summary>
	/// The initializers that the object's properties hold, e.g. the caches an agent is given, each
	/// once.
	/// </summary>
	public static IEnumerable<IAsyncInitializer> ResolveAsyncInitializers(this object This)
	{
		return This.GetType()
			.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.Where(x => x.GetIndexParameters().Length == 0 && x.GetMethod is not null && x.PropertyType.IsAssignableTo(typeof(IAsyncInitializer)))
			.Select(x => x.GetValue(This) as IAsyncInitializer)
			.WhereIsNotNull()
			.Distinct()
			.ToList();
	}
}
