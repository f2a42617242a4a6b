// Stand-in for the compiler-made type b<T> that ObjectLinkEndpoint.CreateResultSetAsync posts as
// JSON (one member holding the instance ids): the original type is not in this repository, so the
// name of its one JSON member is taken from the argument it carries.
internal sealed class b<T>
{
	public b(T InstanceIds) => this.InstanceIds = InstanceIds;

	public T InstanceIds { get; }
}
