/*
 * Asks the user for a NetDocuments connection, raises the data model's loading flag, and runs the
 * workspace load on a background task. When the load finishes, it hands the resulting rows to a
 * caller-supplied action. The background path reads the current user, then the cabinet's attribute
 * definitions, then the workspace list. It maps each workspace to a MatterJsonView, taking client
 * and matter labels from that workspace's custom attribute values. Exceptions from the load or
 * from the action are logged instead of rethrown, and the loading flag is cleared in every case.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Nito.Disposables.Internals;
using UniversalMigrator.Common.IxroNo.Wpf;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.IxroNo.NetDocuments.Wpf.LoadProject;

public static class LoadProjectHelpers
{
    public static async Task Project_Load_Click<TArgs>(
        object sender,
        RoutedEventArgs e,
        DependencyObject Control,
        MainWindowModelBase DataModel,
        TArgs Args,
        Action<TArgs, GetConnectionWindowSettings, List<MatterJsonView>> Action)
        where TArgs : MigrationWindowExtenderArgsBase
    {
        // Marking the routed event handled stops it from bubbling to parent elements that might
        // also react to the click.
        e.Handled = true;

        // When the connection dialog yields null, nothing else runs, so the loading flag and the
        // action are never touched.
        if(GetConnectionWindow.GetConnection(Control, DataModel) is {} Connection)
        {
            // The null-conditional call skips activation when the control has no owning window.
            Window.GetWindow(Control)?.ActivateAndBringToFront();

            var DM = DataModel;

            try{ 
                // The flag is raised before the await, and the finally block below lowers it again
                // even when the load or the action throws.
                DM.Project_IsLoading = true;

                // Task.Run keeps the network calls off the calling thread. The action below runs
                // only after the awaited load has produced its full list.
                var Matters = await Task.Run(() => Project_Load_Click(Connection, Args)).ContinueOnThisThread();

                Action(Args, Connection, Matters);
            }
            catch(Exception Ex){
                // Errors are only logged, so the returned task completes normally and the caller
                // never sees the exception.
                Args.Logger.Error(Ex);
            }
            finally{
                DM.Project_IsLoading = false;
            }
        }
    }

    /// <summary>
    /// Returns an empty list when the settings lack an ApiClient or a Cabinet, so the action still
    /// receives a non-null list.
    /// </summary>
    static async Task<List<MatterJsonView>> Project_Load_Click(GetConnectionWindowSettings Settings, MigrationWindowExtenderArgsBase Args){
        var Results = new List<MatterJsonView>();
        if(Settings is {ApiClient: {} ApiClient, Cabinet: {} Cabinet})
        {
            Results = await Project_Load_Click(Settings, ApiClient, Cabinet, Args);
        }
        return Results;
    }

    static async Task<ImmutableList<NevJson>> Matters_List_Async(GetConnectionWindowSettings Settings, Framework.ILogger Logger, ApiClient ApiClient, CabinetJson Cabinet)
    {
        // Without a MatterSource the result stays empty, and the caller then builds zero rows.
        var Results = ImmutableList<NevJson>.Empty;
        if(Settings.MatterSource is {} MatterSource)
        {
            Results = await MatterSource.ListAsync(Logger, ApiClient, Cabinet);
        }
        return Results;
    }

    static async Task<List<MatterJsonView>> Project_Load_Click(GetConnectionWindowSettings Settings, ApiClient ApiClient, CabinetJson Cabinet, MigrationWindowExtenderArgsBase Args){
        var CurrentUser = await ApiClient.User.GetCurrentUserAsync();
        
        Args.Logger.Information("Authenticated to NetDocuments as {UserName}({UserEmail})", CurrentUser.DisplayName, CurrentUser.Email, CurrentUser);

        Args.Logger.Information("Loading Profile Attributes...");
        var AttributeDefinitions = await ApiClient.CabinetAttribute.ListAsync(Cabinet.Id);

        Args.Logger.Information("Loading Workspaces from NetDocuments.  This may take a few minutes...");
        var Workspaces = await Matters_List_Async(Settings, Args.Logger, ApiClient, Cabinet);

        var Results = new List<MatterJsonView>();

        // The client attribute is found through the matter attribute's Linked value, so these two
        // lookups must stay in this order. Either may be null; GetCustomAttribute then returns
        // null and the client or matter fields fall back to empty strings.
        var MatterAttribute = AttributeDefinitions.TryGetValue(Cabinet.WsAttrNum);
        var ClientAttribute = AttributeDefinitions.TryGetValue(MatterAttribute?.Linked);

        // AddRange only runs after ToList has mapped every workspace. A failure on any one
        // workspace therefore leaves Results empty, and the empty list is returned after logging.
        try{
            Results.AddRange
            (
                Workspaces
                .Select(Workspace => new{Workspace, MatterId = new EnvMatterId{EnvId = Workspace.EnvId}})
                .Select(e => new{e.Workspace, e.MatterId, ClientInfo = GetCustomAttribute(e.Workspace.CustomAttributes, ClientAttribute)})
                .Select(e => new{e.Workspace, e.MatterId, e.ClientInfo, MatterInfo = GetCustomAttribute(e.Workspace.CustomAttributes, MatterAttribute)})
                .Select(e =>
                {
                    // Id and Matter_Id both take the workspace EnvId. Location_Id and
                    // Location_Name both take the cabinet Id, and the cabinet name becomes the
                    // description. Every null falls back to "", so a workspace with no client
                    // value yields Client_Id, Client_DisplayNumber and Client_Name all equal to
                    // "".
                    var y = new MatterJsonView<MatterId>((MatterId)e.MatterId)
                    {
                        Id                              = e.Workspace.EnvId ?? "",
                        Client_Id                       = e.ClientInfo?.Id ?? "",
                        Client_DisplayNumber            = e.ClientInfo?.DisplayNumber ?? "",
                        Client_Name                     = e.ClientInfo?.DisplayName ?? "",
                        Matter_Id                       = e.Workspace.EnvId ?? "",
                        Matter_DisplayNumber            = e.MatterInfo?.DisplayNumber ?? "",
                        Matter_Name                     = e.MatterInfo?.DisplayName ?? "",
                        Matter_Description              =  e.Workspace.Attributes.Name ?? "",
                        Matter_Status                   = "",
                        Location_Id 					= Cabinet.Id ?? "",
                        Location_Name					= Cabinet.Id ?? "",
                        Location_Description			= Cabinet.Name ?? "",
                        PracticeArea_Id                 = "",
                        PracticeArea_Name               = "",
                        ResponsibleAttorney_Id          = "",
                        ResponsibleAttorney_Name        = "",
                    };
                    return y;
                })
                .ToList()
            );
        }catch(Exception Ex){
            Args.Logger.Error(Ex);
        }

        return Results;
    }

    /// <summary>
    /// Takes the first non-null definition whose Id has an entry in the value dictionary. Id and
    /// DisplayNumber both come from that value's Value, and DisplayName comes from its Description.
    /// For example, when ClientAttribute is null, WhereNotNull drops it, no value is found, and the
    /// result is null.
    /// </summary>
    static EntityReference? GetCustomAttribute(
        ImmutableDictionary<long, NevCustomAttributeValueJson> AttributeValues,
        params CabinetAttributeDefinitionJson?[] AttributeDefinitions
    ){
        EntityReference? Results = null;

        var ProfileAttribute =
            AttributeDefinitions
            .WhereNotNull()
            .Select(x => new {x, Value = AttributeValues.TryGetValue(x.Id)})
            .Select(e => e.Value)
            .WhereIsNotNull()
            .ToList()
            .FirstOrDefault();

        if(ProfileAttribute is not null)
        {
            Results = new EntityReference
            {
                Id              = ProfileAttribute.Value.Coalesce()!,
                DisplayNumber   = ProfileAttribute.Value.Coalesce()!,
                DisplayName     = ProfileAttribute.Description.Coalesce()!
            };
        }
        return Results;
    }

    /// <summary>
    /// Pairs every definition with every value and keeps pairs where the definition's
    /// upper-normalized id equals the value Id. The first match in definition order wins.
    /// </summary>
    static EntityReference? GetCustomAttribute(
        IEnumerable<NevCustomAttributeValueJson> AttributeValues,
        IEnumerable<AttributeDefinitionJson> AttributeDefinitions
    ){
        EntityReference? Results = null;

        var ProfileAttribute =
            AttributeDefinitions
            .SelectMany(x => AttributeValues, (x, y) => new{x, y})
            .Where(e => global::UniversalMigrator.Connectivity.NetDocuments.AttributeDefinitions.NormalizeIdUpper(e.x) == e.y.Id)
            .Select(e => e.y)
            .ToList()
            .FirstOrDefault();

        if(ProfileAttribute is not null)
        {
            Results = new EntityReference
            {
                Id              = ProfileAttribute.Value.Coalesce()!,
                DisplayNumber   = ProfileAttribute.Value.Coalesce()!,
                DisplayName     = ProfileAttribute.Description.Coalesce()!
            };
        }
        return Results;
    }

    /// <summary>
    /// Walks the profile attributes in order and stops at the first one that produces a result. A
    /// resolved option is preferred, using its Key for Id and DisplayNumber and its Description for
    /// DisplayName.
    /// </summary>
    static EntityReference? GetCustomAttribute(Dictionary<AttributeDefinitionJson, AttributeOptionJson> ResolvedAttributes, IEnumerable<NevCustomAttributeValueJson> Values, IEnumerable<AttributeDefinitionJson> ProfileAttributes)
    {
        EntityReference? Results = null;

        foreach(var ProfileAttribute in ProfileAttributes)
        {
            if(Results is null && ResolvedAttributes.TryGetValue(ProfileAttribute, out var ResolvedAttribute))
            {
                Results = new()
                {
                    Id              = ResolvedAttribute.Key,
                    DisplayNumber   = ResolvedAttribute.Key,
                    DisplayName     = ResolvedAttribute.Description
                };
            }
            // Otherwise it falls back to the first value entry with the same Id and that entry's
            // first string. Id is then the definition Id as text, so an attribute with no resolved
            // option and no value moves the loop on to the next attribute.
            if(Results is null)
            {
                var ValueJson   = Values.Where(x => x.Id == ProfileAttribute.Id).FirstOrDefault();
                var ValueString = ValueJson?.Value.FirstOrDefault();

                if(ValueString is not null)
                {
                    Results = new()
                    {
                        Id              = $"{ProfileAttribute.Id}",
                        DisplayName     = ValueString,
                        DisplayNumber   = ValueString,
                    };
                }
            }
            // Breaking here keeps the earliest match, since later attributes would otherwise still
            // be inspected.
            if(Results is not null)
            {
                break;
            }
        }
        return Results;
    }

    /// <summary>
    /// Carries one resolved label. Its debugger display shows Id as the id, DisplayNumber as the
    /// prefix and DisplayName as the data.
    /// </summary>
    record EntityReference
        :
        DisplayRecord
    {
        override public DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return
                base.GetDebuggerDisplayBuilder(Builder)
                .Id.Add(Id)
                .Prefix.Add(DisplayNumber)
                .Data.Add(DisplayName);
        }

        /// <summary>
        /// The required modifier forces every initializer to set all three properties, so the ""
        /// defaults are always overwritten by the caller's values.
        /// </summary>
        public required string  Id              {get;init;} = "";
        public required string  DisplayNumber   {get;init;} = "";
        public required string  DisplayName     {get;init;} = "";
    }
};
