/*
 * Holds one cache entry: a database row, its Id, and a boxed Key and Value. A null box keeps the
 * entry out of the MapCache maps that read that side.
 */
namespace UniversalMigrator.Storage.InMemory;


public record MapCacheEntry<TKey, TValue> : DisplayRecord
{
	public required long       Row   { get; init; }
	public required string     Id    { get; init; }
	public required Box<TKey>   Key   { get; init; }
	public required Box<TValue> Value { get; init; }


	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
		    .Id.Add(Id)
		    .Data.AddNameValue(Key, Value)
		    .Postfix.AddExpression(Row);
}
