/*
 * Int-backed enumeration of categories whose members take consecutive values from zero, so Unknown
 * is the default value.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Zoho
{
    public enum JsonType
        : int
    {
        Unknown,
        Files,            
        PrivateSpace,     
        Users,            
        Comments,         
        GroupMembers,     
        Versions,
        TeamFolders,
        Teams
    }
}
