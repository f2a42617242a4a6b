/*
 * Marks practice area records, adding no fields beyond the shared external JSON base.
 */
using UniversalMigrator.Connectivity.SalesForceBase.Json;




namespace UniversalMigrator.Connectivity.Seltalio.Json;



public record PracticeAreaJson : ExternalJsonBase
{}
