namespace System.Data;

/// <summary>
/// An object that stands for a request body of type T (e.g. an ExpandoObject): it gives its next
/// content, which may be a T or another <see cref="ICustomContent{T}"/> that is asked in turn
/// (<see cref="CustomContent.GetContent{T}(ICustomContent{T})"/>).
/// </summary>
public interface ICustomContent<T>
{
	object? GetNextContent();
}
