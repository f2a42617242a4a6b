/*
 * Shares the pipeline for single-value filters: subclasses supply the parameter name, and the
 * value is formatted and checked before it is emitted.
 */
namespace UniversalMigrator.Connectivity.Egnyte;

public abstract record ValueFilterRequest
	: FilterRequest;

public abstract record ValueFilterRequest<T>
	: ValueFilterRequest
{
	public T Value {
		get;
		init;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder
	(DisplayBuilder Builder)
	{
		return base
		.GetDebuggerDisplayBuilder(Builder)
		.Data
		.Add(Value);
	}
	
	protected virtual string GetValue(T Value)
	{
		return $"{Value}";
	}

	protected virtual bool IsValid(string Name, string Value)
	{
		return Name.IsNotBlank() && Value.IsNotBlank();
	}

	/// <summary>
	/// The derived name and formatted value are emitted only if IsValid accepts both; e.g. Take
	/// with Value 50 yields (count, 50).
	/// </summary>
	public override IEnumerable<(string Name, string Value)> GetUriParameters()
	{
		var Name = GetName(Value);
		var Value2 = GetValue(Value);
		if (IsValid(Name, Value2)) {
			yield return
				(Name, Value2);
		}
	}

	protected abstract string GetName(T Value);
}
