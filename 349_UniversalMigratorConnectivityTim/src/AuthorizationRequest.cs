/*
 * Holds the fields of an authorization request and turns them into a name-value dictionary. Each
 * field goes in under its own property name only when it is not blank, so unset or whitespace
 * values are left out rather than sent empty.
 */
using System;
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.TimeSolv;

public record AuthorizationRequest : DisplayRecord

{
    public String? Application_Key {get;init;}
 
    public String? Application_Secret {get;init;}
 
    public String? Application_RedirectUri {get;init;}
 
    public String? Grant_Type {get;init;}

    public String? Code {get;init;}

    /// <summary>
    /// Keys come from nameof, so renaming a property changes the key it is sent under. For example,
    /// setting only Code to "abc" gives a single entry, Code mapped to "abc".
    /// </summary>
    public IDictionary<String, String> ToDictionary()
    {
        Dictionary<String, String> ret = new();

        if (Application_Key.IsNotBlank())
        {
            ret[nameof(Application_Key)] = Application_Key.Coalesce();
        }

        if (Application_Secret.IsNotBlank())
        {
            ret[nameof(Application_Secret)] = Application_Secret.Coalesce();
        }

        if (Application_RedirectUri.IsNotBlank())
        {
            ret[nameof(Application_RedirectUri)] = Application_RedirectUri.Coalesce();
        }

        if (Grant_Type.IsNotBlank())
        {
            ret[nameof(Grant_Type)] = Grant_Type.Coalesce();
        }

        if (Code.IsNotBlank())
        {
            ret[nameof(Code)] = Code.Coalesce();
        }

        return ret;
    }
}
