/*
 * Declares a read-only DataModel of type T for implementers to expose.
 */
namespace System.Windows
{
    public interface IDataModelGet<T>
    {
        T DataModel { get; }
    }
}
