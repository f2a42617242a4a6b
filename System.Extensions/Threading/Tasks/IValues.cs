using System.Collections;

namespace System.Threading.Tasks;

/// <summary>
/// An initializer that holds a set of loaded values, e.g. to report how many were loaded.
/// </summary>
public interface IValues
{
	ICollection Values { get; }
}
