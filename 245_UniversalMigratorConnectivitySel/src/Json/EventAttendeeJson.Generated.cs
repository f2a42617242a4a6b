/*
 * Adds no members; every attendee field comes from its base record.
 */
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record EventAttendeeJson : EventAttendeeJsonBase;
