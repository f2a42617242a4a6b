/*
 * Wraps a MatchOption value in the shared include-value option type.
 */
using System.Collections.Frozen;
using Microsoft.EntityFrameworkCore;
using System.Collections.Immutable;
using System.Collections.Concurrent;


using Framework;
using Framework.IO;
using Framework.Storage;
using Framework.Exceptions;
using Framework.Csv;
using Framework.Diagnostics.Tracing.LogOnce;
using Framework.Diagnostics;

namespace UniversalMigrator.Agents;



public record Include_MatchOption : Include_Value<MatchOption>;
