/*
 * Builds the nodes of the WPF tree that browses Microsoft Graph objects. CreateRoots supplies the
 * top-level entries, and the other factories each create one node type with its Parent link set.
 * Where a factory takes one, it also sets the wrapped Graph object (Value), and for folders the
 * Drive the item belongs to. Callers expanding a node use these factories to create its children.
 */
using Microsoft.Graph;
using Microsoft.Graph.Models;
using System.Collections.Immutable;
using System.Collections.Generic;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Graph.Wpf
{
    public static class CustomGraphNodes
    {
        /// <summary>
        /// This is an iterator, so nothing runs until it is enumerated, and each enumeration calls
        /// the three GraphNodes factories again in this fixed order.
        /// </summary>
        public static IEnumerable<GraphNodeBase> CreateRoots()
        {
            yield return GraphNodes.CreateMyOrganization();
            yield return GraphNodes.CreateMe();
            yield return GraphNodes.CreateAdvanced();
        }

        /// <summary>
        /// The four add-by-id factories set only Parent and pass no Graph object.
        /// </summary>
        public static AddSiteByIdNode CreateAddSiteById(GraphNodeBase Parent) =>
            new()
            {
                Parent = Parent
            };

        public static AddDriveByIdNode CreateAddDriveById(GraphNodeBase Parent) =>
            new()
            {
                Parent = Parent
            };

        public static AddUserByIdNode CreateAddUserById(GraphNodeBase Parent) =>
            new()
            {
                Parent = Parent
            };

        public static AddGroupByIdNode CreateAddGroupById(GraphNodeBase Parent) =>
            new()
            {
                Parent = Parent
            };

        /// <summary>
        /// Value is a required member of DriveGraphNode, so it must be set here or creation will
        /// not compile.
        /// </summary>
        public static DriveGraphNode CreateDrive(GraphNodeBase Parent, Drive Value) =>
            new()
            {
                Parent = Parent,
                Value = Value
            };

        /// <summary>
        /// The Drive is stored next to the DriveItem so that the folder node carries the drive that
        /// its item sits in.
        /// </summary>
        public static FolderGraphNode CreateFolder(GraphNodeBase Parent, DriveItem Value, Drive Drive) =>
            new()
            {
                Parent = Parent,
                Value = Value,
                Drive = Drive
            };

        public static UserGraphNode CreateUser(GraphNodeBase Parent, User Value) =>
            new()
            {
                Parent = Parent,
                Value = Value,
            };

        /// <summary>
        /// The three lister nodes wrap the same User as CreateUser, and only the node type tells
        /// drives, groups and sites apart.
        /// </summary>
        public static UserDrivesGraphNode CreateUserDriveLister(GraphNodeBase Parent, User Value) =>
            new()
            {
                Parent = Parent,
                Value = Value,
            };

        public static UserGroupsGraphNode CreateUserGroupLister(GraphNodeBase Parent, User Value) =>
            new()
            {
                Parent = Parent,
                Value = Value,
            };

        public static UserSitesGraphNode CreateUserSiteLister(GraphNodeBase Parent, User Value) =>
            new()
            {
                Parent = Parent,
                Value = Value,
            };

        /// <summary>
        /// Group listers follow the same pattern: the same Group is wrapped, and the node type
        /// picks which members get listed.
        /// </summary>
        public static GroupUsersGraphNode CreateGroupUserLister(GraphNodeBase Parent, Group Value) =>
            new()
            {
                Parent = Parent,
                Value = Value,
            };

        public static GroupDrivesGraphNode CreateGroupDriveLister(GraphNodeBase Parent, Group Value) =>
            new()
            {
                Parent = Parent,
                Value = Value,
            };

        public static GroupSitesGraphNode CreateGroupSiteLister(GraphNodeBase Parent, Group Value) =>
            new()
            {
                Parent = Parent,
                Value = Value,
            };

        public static GroupGraphNode CreateGroup(GraphNodeBase Parent, Group Value) =>
            new()
            {
                Parent = Parent,
                Value = Value,
            };

        public static SiteGraphNode CreateSite(GraphNodeBase Parent, Site Value) =>
            new()
            {
                Parent = Parent,
                Value = Value,
            };
    }
}
