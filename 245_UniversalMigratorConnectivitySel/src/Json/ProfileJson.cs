/*
 * Gives profiles their own record type, adding nothing to the shared profile base.
 */
using UniversalMigrator.Connectivity.SalesForceBase.Json;




namespace UniversalMigrator.Connectivity.Seltalio.Json;



public record ProfileJson : ProfileJsonBase
{}
