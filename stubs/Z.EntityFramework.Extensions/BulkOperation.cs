// Stands in for Z.EntityFramework.Extensions.BulkOperation<T> (Z.EntityFramework.Extensions.EFCore,
// not served here): the options the tree sets on a bulk merge.
namespace Z.EntityFramework.Extensions;

/// <summary>
/// Options of one bulk operation, set by the caller's options action before the operation runs.
/// </summary>
public class BulkOperation<T> where T : class
{
	/// <summary>
	/// Inserted rows keep the key value the entity carries, even where the database would
	/// generate one. When false, a database-generated key is left to the database on insert.
	/// </summary>
	public bool MergeKeepIdentity { get; set; }

	/// <summary>How many times a failed database round is tried again; 0 tries once only.</summary>
	public int RetryCount { get; set; }

	/// <summary>The wait before each retry.</summary>
	public TimeSpan RetryInterval { get; set; }
}
