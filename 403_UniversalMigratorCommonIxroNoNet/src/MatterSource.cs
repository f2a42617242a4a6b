/*
 * Lists the matters of one cabinet through interchangeable sources derived from MatterSource; a
 * caller awaits ListAsync with a logger, an API client and the cabinet. One source pages through
 * the cabinet's workspaces in descending name order and can narrow them by a name filter. The
 * other walks the folder tree one level at a time from the root folders, using each level's
 * folders as the parents of the next, and keeps only the requested levels. Both sources log a
 * start line, progress per fetched chunk and a finish line.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.IxroNo.NetDocuments.Wpf.LoadProject
{
public enum MatterMode
{
    ExistingWorkspaces,
    RecentWorkspaces,
    ClientMatterAttributes,
    RootFolders
}

public abstract class MatterSource : DisplayClass
{
    /// <summary>
    /// Returns the full result only after all loading has finished, as an immutable list.
    /// </summary>
    public abstract Task<ImmutableList<NevJson>> ListAsync(
        Framework.ILogger Logger, 
        ApiClient ApiClient, 
        CabinetJson Cabinet
    );
}

class MatterOriginal_ExistingWorkspaces : MatterSource
{
    /// <summary>
    /// The constructor overwrites this default with whatever value the caller passes.
    /// </summary>
    public string Filter { get; } = "";

    public MatterOriginal_ExistingWorkspaces(string Filter)
    {
        this.Filter = Filter;
    }

    public override async Task<ImmutableList<NevJson>> ListAsync(
        Framework.ILogger Logger,
        ApiClient ApiClient,
        CabinetJson Cabinet)
    {
        string CabinetId = Cabinet.Id;
        string Template1 = "Loading Workspaces from {Cabinet}..."; 
        // The progress and finish templates extend the start template, so each message repeats the
        // loading prefix, e.g. "Loading Workspaces from {Cabinet}...{Total} Complete", with
        // CabinetId filling {Cabinet}.
        string Template2 = Template1 + "{Total} Complete"; 
        string Template3 = Template1 + "All Done!";

        Logger.Information(Template1, CabinetId);
        
        //Search request
        WorkspaceListRequest Request = new()
        {
            CabinetId = CabinetId,
            SearchOrderField = SearchOrderField.Name,
            SearchOrder = SearchOrder.Descending
        };

        // The request is a record, so `with` builds a copy that keeps the cabinet and the
        // descending name order and adds a name-contains condition.
        if (Filter.IsNotBlank())
            Request = Request with
            {
                SearchFilter = SearchConditions.Empty.And(
                    SearchField.WorkspaceName, 
                    SearchToleranceOperator.Contains, 
                    SearchConditionOperator.Like, 
                    Filter
                )
            };
        
        //Create List
        List<NevJson> Matters = await ApiClient.Workspace
            .ListAsync(
                Request, CancellationToken.None
            )
            .WithChunkLogging(
                (x, y) => 
                    Logger.Information(Template2, CabinetId, x.Total)
            )
            .ToListAsync(CancellationToken.None)
            .DefaultAwait();
        
        Logger.Information(Template3, Cabinet.Id);
        return Matters.ToImmutableList();
    }
}

class MatterOriginal_RootFolders : MatterSource
{
    public ImmutableList<int> Levels { get; }

    public MatterOriginal_RootFolders(IEnumerable<int> Levels)
    {
        // When Levels is empty, ListAsync makes no API call and returns an empty list after
        // logging.
        this.Levels = Levels.ToImmutableList();
    }

    public override async Task<ImmutableList<NevJson>> ListAsync(
        Framework.ILogger Logger,
        ApiClient ApiClient,
        CabinetJson Cabinet)
    {
        string 
            CabinetId = Cabinet.Id,
            Template1 = "Loading Folders from {Cabinet}...", 
            Template2 = Template1 + "{Total} {Level} Folders Complete",
            Template3 = Template1 + "All Done!";
        
        Logger.Information(Template1, Cabinet.Id);

        // ChildMode picks how a level's children are found: 0 sends one search for all parent ids,
        // and 1 asks the caching layer once per parent.
        int ChildMode = 0;
        ConditionSearchFilter Filter = SearchFilters.Basic;
        CabinetSearchRequest Request = SearchRequests.Cabinet(
            CabinetId, 
            Filter
        );

        List<NevJson> Folders = [];
        List<NevJson> Parents = [];
        if (Levels.Any())
        {
            // The loop runs from 0 to the highest requested level, because each level needs the
            // one above it as parents; with Levels {2} it fetches the root, level 1 and level 2,
            // but keeps only level 2.
            int MaxLevel = Levels.Max();
            for (int CurrentLevel = 0; CurrentLevel <= MaxLevel; CurrentLevel++)
            {
                List<NevJson> CurrentList = [];

                if (CurrentLevel == 0)
                {
                    CurrentList = await ApiClient.Container
                        .ListRootAsync(Request)
                        .WithChunkLogging((x, y) => 
                            Logger.Information(Template2, CabinetId, x.Total, "Root")
                        )
                        .ToListAsync()
                        .DefaultAwait();
                }
                else if(CurrentLevel > 0 && ChildMode == 0)
                {
                    string[] ParentIds = Parents
                        .Select(x => x.EnvId)
                        .ToArray();
                    
                    // If the previous level found no folders, CurrentList stays empty, so every
                    // deeper level is empty too.
                    if (ParentIds.Any())
                    {
                        // Adds two conditions to the basic filter: the parent id must match one of
                        // the previous level's ids, and the item type must match the folder
                        // extension.
                        var SearchRequest = Request with
                        {
                            Filter = Filter with
                            {
                                Criteria = Filter.Criteria
                                    .And(
                                        SearchField.ParentId, 
                                        SearchToleranceOperator.StartsWith,
                                        SearchConditionOperator.Like,
                                        ParentIds
                                    ).And(
                                        SearchField.ItemType,
                                        SearchToleranceOperator.StartsWith,
                                        SearchConditionOperator.Like,
                                        NdFileExtensions.Folder
                                    )
                            }
                        };

                        CurrentList = await ApiClient.Search
                            .ListAsync(SearchRequest)
                            .WithChunkLogging((x, y) => 
                                Logger.Information(
                                    Template2, 
                                    CabinetId, 
                                    x.Total, 
                                    $"Level {CurrentLevel}"
                                )
                            ).ToListAsync()
                            .DefaultAwait();
                    }
                }
                else if(CurrentLevel > 0 && ChildMode == 1)
                {
                    List<NevJson> Results = [];

                    // Calls run one after another, one per parent, and their results are joined in
                    // parent order.
                    foreach (NevJson Each in Parents)
                    {
                        var Response = await ApiClient.Caching
                            .Container_ListChildContainers
                            .InvokeAsync(Each.EnvId)
                            .DefaultAwait();
                        
                        Results.AddRange(Response.Values);
                    }

                    CurrentList = Results;
                    // Unlike the other branches, this one logs a single progress line after all
                    // parents are done.
                    Logger.Information(
                        Template2, 
                        Cabinet, 
                        CurrentList.Count, 
                        $"Level {CurrentLevel}"
                    );
                }

                // The copy becomes the next iteration's parents, which moves the walk down one
                // level.
                Parents = CurrentList.ToList();
                // Each level is visited once, so a level listed twice in Levels is still added
                // only once.
                if (Levels.Contains(CurrentLevel))
                    Folders.AddRange(Parents);
            }
        }
        
        Logger.Information(Template3, Cabinet.Id);
        return Folders.ToImmutableList();
    }
}
}
