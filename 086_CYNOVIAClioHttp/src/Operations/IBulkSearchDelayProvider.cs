/*
 * Next derives the wait before the next poll from the bulk action's current JSON.
 */
using System;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public interface IBulkSearchDelayProvider
{
    TimeSpan Next(BulkActionJson Current);
}
