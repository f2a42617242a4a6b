/*
 * Adds an optional contact-creation callback to the shared find-or-create options.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Caching.Operations;

public record FindOrCreateContactOptions: 
    FindOrCreateOptionsBase
{
    public Func<string, Task<ContactJson?>>? OnCreate { get; init; }
}
