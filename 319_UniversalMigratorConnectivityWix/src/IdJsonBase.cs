/*
 * Extends the string-keyed IdRecord with a revision number and created and updated timestamps.
 */
using System;

namespace UniversalMigrator.Connectivity.Wix;

public record IdJsonBase : IdRecord<string>
{
  public long Revision { get; init; }
  public DateTimeOffset CreatedDate { get; init; }
  public DateTimeOffset UpdatedDate { get; init; }
}
