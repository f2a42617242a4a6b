/*
 * Root of the endpoints: holds the required API client and the "api/Reporting" base path that
 * endpoint URIs are built on.
 */
using System;

namespace UniversalMigrator.Connectivity.TimeSolv;

public abstract class Endpoint : DisplayClass

{
    public required ApiClient ApiClient {protected get;init;}

    protected String BaseUriFragment() => 
        "api/Reporting";
}
