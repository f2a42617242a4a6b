/*
 * Pairs an ApiClient with an immutable, untyped array of endpoint objects that implementers
 * expose.
 */
using System;
using System.Net.Http;
using System.Collections.Immutable;
namespace UniversalMigrator.Connectivity.Zoho
{
    public interface IApiMethodContainer
    {
        ApiClient ApiClient { get; }
        ImmutableArray<Object> Endpoints { get; }
    }
}
