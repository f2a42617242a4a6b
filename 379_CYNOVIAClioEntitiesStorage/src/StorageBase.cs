/*
 * Common storage shape: key, ETag, timestamps, redaction flag and raw JSON text. The two-parameter
 * form adds a typed From, which subclasses override and chain back to Parse before copying their
 * own fields.
 */
using CYNOVIA.Clio.Entities.Json;
namespace CYNOVIA.Clio.Entities.Storage;
public class StorageBase<TKey> : DisplayClass, IJsonBase<TKey>
{
    public virtual TKey Id { get; set; }
    public virtual string ETag { get; set; }
    public virtual DateTimeOffset Created_At { get; set; }
    public virtual DateTimeOffset Updated_At { get; set; }
    /// <summary>
    /// Starts empty, and Parse never fills it; ToStorage sets it after From succeeds.
    /// </summary>
    public virtual string JSON { get; set; } = "";
    public virtual bool Redacted { get; set; }
    public virtual void Parse ( IJsonBase<TKey> Item )
    {
        Id = Item.Id;
        ETag = Item.ETag;
        Created_At = Item.Created_At;
        Updated_At = Item.Updated_At;
        Redacted = Item.Redacted;
    }
    public override DisplayBuilder GetDebuggerDisplayBuilder ( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id).Status.IsRedacted(Redacted);
}
public class StorageBase<TKey, TJson> : StorageBase<TKey> where TJson : JsonBase<TKey, TJson>
{
    public virtual void From ( TJson Item ) => base.Parse(Item);
}
