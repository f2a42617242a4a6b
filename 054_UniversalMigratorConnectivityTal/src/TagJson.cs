/*
 * Holds one hashtag and its auto flag as an immutable record on JsonBase<long>. Its debugger
 * display appends HashTag to the output of the base builder.
 */
namespace UniversalMigrator.Connectivity.Tallerel;

public record TagJson : JsonBase<long>

{
    private readonly string hashTag;
    private readonly bool isAutoHashtag;
    public string HashTag
    {
        get => hashTag;
        init => hashTag = value;
    }

    public bool IsAutoHashtag
    {
        get => isAutoHashtag;
        init => isAutoHashtag = value;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(HashTag);
}
