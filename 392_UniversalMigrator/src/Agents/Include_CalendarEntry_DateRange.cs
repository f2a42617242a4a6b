/*
 * A distinct record type that inherits everything from Include_DateRange and adds no members.
 */
using System.Linq.Expressions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public record Include_CalendarEntry_DateRange : Include_DateRange;
