namespace System.Data;

/// <summary>
/// An object that carries a text identifier, for callers that do not know its generic type.
/// </summary>
public interface IHasId
{
	string Id { get; }
}
