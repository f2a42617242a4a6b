/*
 * Holds the URI configuration each endpoint operation uses; the constructor points all seven at
 * one default, and init setters let a caller replace single ones.
 */
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public record EndpointUris : DisplayRecord
{
    public EndpointUris(UriConfiguration DefaultUri)
    {
        this.DefaultUri = DefaultUri;
        // The default is copied once here, so a later DefaultUri init leaves these seven
        // unchanged; an initializer such as { BulkSearchUri = x } overrides only that one.
        GetItemUri = DefaultUri;
        AddItemUri = DefaultUri;
        UpdateItemUri = DefaultUri;
        DeleteItemUri = DefaultUri;
        GetPageUri = DefaultUri;
        BulkSearchUri = DefaultUri;
        EventStreamUri = DefaultUri;
    }

    public UriConfiguration GetItemUri { get; init; }
    public UriConfiguration AddItemUri { get; init; }
    public UriConfiguration UpdateItemUri { get; init; }
    public UriConfiguration DeleteItemUri { get; init; }
    public UriConfiguration GetPageUri { get; init; }
    public UriConfiguration BulkSearchUri { get; init; }
    public UriConfiguration EventStreamUri { get; init; }
    public UriConfiguration DefaultUri { get; init; }
    
    public static EndpointUris FromDefault(UriConfiguration DefaultUri) => 
        new(DefaultUri);
}
