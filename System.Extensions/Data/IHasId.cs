namespace System.Data;

/// <summary>
/// An object that carries an identifier, e.g. a record read from an API or a database row.
/// </summary>
public interface IHasId<T>
{
	T Id { get; }
}
