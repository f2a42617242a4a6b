/*
 * Extension helpers copy creation and modification metadata from Drive JSON records onto frames
 * and build prefixed identifiers for permissions, drives, entries and versions. The array overload
 * picks one value and hands it to the single-value overload, which fills frame fields according to
 * the value's runtime type.
 */
using System;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Google;
using UniversalMigrator.Extract.GoogleDrive.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Logger.Items;

namespace UniversalMigrator.Extract.GoogleDrive.Agents;

static
    class AgentHelpers
{
    public static Frame<T> WithMeta<T, TKey, TAttributes>(this Frame<T> This, JsonBase<TKey>[] Values)
        where T : Packet, new()
    {
        // Only the first non-null element is applied, so later records in the array never affect
        // the frame.
        return This.WithMeta(Values.EmptyIfNull().WhereIsNotNull().FirstOrDefault());
    }

    public static Frame<T> WithMeta<T, TKey>(this Frame<T> This, JsonBase<TKey> Value)
        where T : Packet, new()
    {
        if (This is not null)
        {
            if (Value is DriveEntryJson DriveEntryJson)
            {
                This.Original.Created.At = DriveEntryJson.CreatedTime;
                This.Original.Updated.At = DriveEntryJson.ModifiedTime;
                // The creator is taken from the first listed owner, since Drive entries carry no
                // separate creator field.
                This.Original.Created.By = PolymorphicIds.FromUser(GetPermissionId(DriveEntryJson.Owners.EmptyIfNull().FirstOrDefault()?.Id));
                This.Original.Updated.By = PolymorphicIds.FromUser(GetPermissionId(DriveEntryJson.LastModifyingUser?.Id));
            }
            if (Value is DriveVersionJson DriveVersionJson)
            {
                // A version sets only the Updated fields, leaving Created as it was.
                This.Original.Updated.At = DriveVersionJson.ModifiedTime;
                This.Original.Updated.By = PolymorphicIds.FromUser(GetPermissionId(DriveVersionJson.LastModifyingUser?.Id));
            }
        }
        return This;
    }

    public static string GetPermissionId(string Id) => Frame.PrefixId($"Drive Permission", Id);
    public static string GetDriveId(string Id) => Frame.PrefixId($"Drive", Id);
    public static string GetDriveEntryId(string Id) => Frame.PrefixId($"Drive Entry", Id);
    public static string GetDriveVersionId(string DriveEntryId, string Id)
    {
        var Drive_Version_Id = "";
        // Returns an empty string unless both the entry id and version id are non-blank.
        if (DriveEntryId.IsNotBlank() && Id.IsNotBlank())
            Drive_Version_Id = Frame.PrefixId($"Drive Version", DriveEntryId, Id);
        return Drive_Version_Id;
    }
}
