/*
 * Builds named loggers by asking every configured LogFactory for a logger and combining the
 * results with Aggregate().Build(). With no factories supplied, it falls back to console and debug
 * factories, plus a product-directory factory when a product is given. Requests with isolation
 * None are cached by name. Isolated requests build a new logger every time.
 */
namespace Framework;

using System.Collections.Immutable;
using System.Runtime.InteropServices;
using Framework.Products;

public class LogProvider
{
#region Properties
	protected ImmutableArray<LogFactory> LogFactories { get; }

	private ImmutableDictionary<string, ILogger> LogCache { get; set; } = ImmutableDictionary<string, ILogger>.Empty;
#endregion

#region Constructor
	public LogProvider(ProductDefinition? Product = default, IEnumerable<LogFactory>? LogFactories = default)
	{
		var list = LogFactories.EmptyIfNull().ToList();
		if (list.Count == 0)
		{
			// Capacity covers the two default factories. The list grows to three when a product
			// directory factory is added.
			list = new List<LogFactory>(capacity: 2) { new ConsoleLogFactory(), new DebugLogFactory() };
			if (Product is not null)
			{
				list.Add(new ProductDirectoryLogFactory(Product));
			}
		}

		// ToArray copies the list and the marshal call wraps that array without copying again, so
		// nothing outside shares it.
		this.LogFactories = ImmutableCollectionsMarshal.AsImmutableArray(list.ToArray());
	}
#endregion

#region Methods
	public ILogger CreateLogger<T>(string? Name = default, LogFactoryIsolation Isolated = LogFactoryIsolation.None) =>
		CreateLogger(typeof(T), Name, Isolated);
	/// <summary>
	/// Uses the instance's runtime type, so a derived object yields the derived type's name.
	/// </summary>
	public ILogger CreateLogger(object Type, string? Name = default, LogFactoryIsolation Isolated = LogFactoryIsolation.None) =>
		CreateLogger(Type.GetType(), Name, Isolated);
	public ILogger CreateLogger(Type Type, string? Name = default, LogFactoryIsolation Isolated = LogFactoryIsolation.None)
	{
		// Name is the full type name plus "-" and the suffix when one is given. For example, type
		// A.B with "db" gives "A.B-db", and a blank suffix gives "A.B".
		var typeName = Type.FullName!;
		var nameSuffix = Name.IsBlank() ? "" : "-" + Name;
		return CreateLogger(typeName + nameSuffix, Isolated);
	}

	public virtual ILogger CreateLogger(string Name, LogFactoryIsolation Isolated = LogFactoryIsolation.None)
	{
		ILogger logger = null!;
		// Isolated requests bypass the cache entirely.
		if (Isolated != LogFactoryIsolation.None)
		{
			logger = CreateLoggerInternal(Name, Isolated);
		}
		else if (!LogCache.TryGetValue(Name, out logger!))
		{
			// On a cache miss, the logger is built with ByProcessStartTime isolation rather than
			// None and then stored. Later None requests for the same name reuse it.
			logger = CreateLogger(Name, LogFactoryIsolation.ByProcessStartTime);
			LogCache = LogCache.SetItem(Name, logger);
		}
		return logger;
	}

	protected ILogger CreateLoggerInternal(string Name, LogFactoryIsolation Isolation)
	{
		var args = new LogFactoryArgs { Name = Name, Isolation = Isolation, };

		var list = new List<ILogger>();
		foreach (var factory in LogFactories)
		{
			var logger = factory.Create(args);
			list.Add(logger);
		}

		// One logger is collected from each factory in order and combined into the returned
		// logger.
		var ret = list.Aggregate().Build();
		return ret;
	}
#endregion
}
