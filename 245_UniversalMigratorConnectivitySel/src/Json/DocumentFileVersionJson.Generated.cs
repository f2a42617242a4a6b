/*
 * Init-only record of one file version's fields; the version number is a nullable double, so an
 * absent value stays null rather than zero.
 */
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record DocumentFileVersionJson : NamedJsonBase
{
    public string? seltalio_docs__File_Info__c        { get; init; }
    public string? seltalio_docs__File_Type__c        { get; init; }
    public string? seltalio_docs__Source__c           { get; init; }
    public double? seltalio_docs__Version_Number__c   { get; init; }
    public string? seltalio_docs__Version_Id__c       { get; init; }
}
