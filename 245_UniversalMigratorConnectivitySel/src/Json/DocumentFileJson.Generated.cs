/*
 * Record shape for a document file, with nullable text fields, a completion flag and a numeric
 * latest-version value, all settable only at initialization. Its debugger display extends the base
 * one with Name.
 */
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record DocumentFileJson : NamedJsonBase
{
    #region rich stuff

    public string? seltalio_docs__Document_Category__c { get; init; }
    /// <summary>
    /// Defaults to false, so a payload that omits this field reads as not complete.
    /// </summary>
    public bool   seltalio_docs__Complete__c            { get; init; } = false;
    public string? seltalio_docs__External_File_Path__c { get; init; }
    public string? seltalio_docs__External_ID__c        { get; init; }
    public string? seltalio_docs__File_Link__c          { get; init; }
    public string? seltalio_docs__Version_Id__c         { get; init; }

    public string? seltalio_docs__File_Type__c           { get; init; }
    /// <summary>
    /// Nullable double, so an absent value stays null instead of becoming zero.
    /// </summary>
    public double? seltalio_docs__Latest_Version_Formula__c { get; init; }
    public string? seltalio_docs__Related_To__c          { get; init; }
    public string? seltalio_docs__Description__c         { get; init; }
    public string? seltalio_docs__Folder_Path__c         { get; init; }

    public string? Matter__c                           { get; init; }
    #endregion

    /// <summary>
    /// Takes the base builder and appends Name to its data, so the debugger line shows the file's
    /// name.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
               .Data.Add(this.Name);
}
