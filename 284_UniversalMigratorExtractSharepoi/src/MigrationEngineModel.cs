/*
 * Holds the SharePoint extractor's screen state and turns it into MigrationEngineOptions.
 * Authorization_Scope_Lists_Set refills the list choices, Authorization_Scope_Lists_Get reads the
 * ticked list ids back, and ToOptions joins those ids and the login's API clients with the
 * inherited I* settings. Ticks survive a refill only for lists whose Id is still present.
 */
using System;
using System.Linq;
using System.Data;
using Telerik.Windows.Controls;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using PostSharp.Extensibility;
using PostSharp.Reflection;
using PostSharp.Patterns.Model;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Sharepoint.Agents;
using UniversalMigrator.Connectivity.Sharepoint;
using UniversalMigrator.Connectivity.Sharepoint.Wpf;
using UniversalMigrator.Wpf;
using PostSharp.Serialization;


namespace UniversalMigrator.Extract.Sharepoint.Wpf;

[NotifyPropertyChanged(AttributePriority = 8)]
public class MigrationEngineModel : ExtractorDataModel
{
    protected override string AppName => "Sharepoint";

    public LoginDataModel Authorization { get; } = new();

    public ObservableCollection<SelectionWrapper<ListJson>> Authorization_Scope_Lists_All { get; } = new();
    
    public void Authorization_Scope_Lists_Set(List<ListJson> Values)
    {
        // The current ticks are read before the Clear below, because clearing first would lose
        // them and every list would come back unticked.
        var Selected = Authorization_Scope_Lists_Get().TryGetValues();

        // Sorting is case-insensitive through ToUpperInvariant, so titles "beta" and "Alpha" give
        // the order Alpha, beta.
        var y = Values.OrderBy(x => x.Title.Coalesce().ToUpperInvariant()).Select(x => ( x, IsSelected: Selected.Contains(x.Id) )).Select(e => new SelectionWrapper<ListJson>{ Value = e.x, IsSelected = e.IsSelected }).ToList();

        Authorization_Scope_Lists_All.Clear();

        Authorization_Scope_Lists_All.Add(y);
    }

    protected Authorization_Scope_Lists Authorization_Scope_Lists_Get()
    {
        // Enabled is always true. Unticked items, null values and null ids are dropped, and
        // duplicates are collapsed, so ticking nothing yields an empty array.
        return new Authorization_Scope_Lists { Enabled = true, Value = Authorization_Scope_Lists_All.Where(x => x.IsSelected).Select(x => x.Value?.Id).WhereIsNotNull().Distinct().ToImmutableArray() };
    }

    public MigrationEngineOptions ToOptions()
    {
        return new MigrationEngineOptions
        {
            License_Engine = License_Engine,

            Include_OutputLog_CachePath = IInclude_OutputLog_CachePath(),

            Project_Database = IProject_Database(),

            Project_Create = IProject_Create(),

            Authorization_ApiClients = new Authorization_ApiClients<ApiClient> { Enabled = true, Value = Authorization.Authorization_ApiClients.WhereIsNotNull().ToImmutableArray() },
            
            Authorization_Scope_Lists = Authorization_Scope_Lists_Get(),

            Include_User = IInclude_User(),

            Include_DocumentFolder = IInclude_DocumentFolder(),
            Include_DocumentFile = IInclude_DocumentFile(),
            Include_DocumentFileVersion = IInclude_DocumentFileVersion(),
            Include_DocumentContent_CachePath = IInclude_DocumentContent_CachePath(),
            Include_DocumentContent_CacheScope = IInclude_DocumentContent_ScopePath(),
        };
    }
}
