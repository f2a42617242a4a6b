namespace System.Net.Http;

/// <summary>
/// A <see cref="ConcurrentSearchWalker{TRow, TTerm}"/> that names the type of the ids its
/// <see cref="QueryWalker{TRow}.GetId"/> gives, e.g. <c>ConcurrentSearchWalker&lt;string, ContactJson, string&gt;</c>
/// for contacts keyed by a text id.
/// </summary>
public record ConcurrentSearchWalker<TKey, TRow, TTerm> : ConcurrentSearchWalker<TRow, TTerm>;
