// Stands in for PostSharp.Patterns.Model.INotifyChildPropertyChanged (PostSharp Patterns, not served).
// The weaver implemented its members; nothing is woven here and the tree calls none of them, so the
// stand-in only marks the classes that list it.
namespace PostSharp.Patterns.Model;

public interface INotifyChildPropertyChanged
{
}
