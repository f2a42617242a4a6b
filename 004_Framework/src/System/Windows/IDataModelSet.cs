/*
 * Declares a write-only DataModel of type T for implementers to accept.
 */
namespace System.Windows
{
    public interface IDataModelSet<T>
    {
        T DataModel { set; }
    }
}
