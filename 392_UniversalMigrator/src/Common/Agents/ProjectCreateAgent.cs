/*
 * Makes sure the project database exists, then logs its connection details. The connection string
 * is logged with any password masked, so the credential never reaches the log.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using Framework;
using UniversalMigrator.Storage;





namespace UniversalMigrator.Common.Agents;


internal class ProjectCreateAgent : InjectorAgent<Project_Create, NoAgentArgs>{

    public required MigrationEngineOptionsBase EngineOptions { protected get; init;  }


    protected override async IAsyncEnumerable<object> InvokeInternalAsync([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token){

        AgentLogger.Information("Creating Project Database if it does not exist...");
        using var Context = ContextFactory();
        // The database is created through a context from ContextFactory before the configured
        // connection is inspected.
        var Content = await Context.EnsureCreatedAsync(Token).DefaultAwait();

        var Conn = EngineOptions.Project_Database;

        // When no project database is configured, only the connection logging is skipped.
        if (Conn != null){

            AgentLogger.Information("Project Database ({DatabaseType}):", Conn.ConnectionType);
            AgentLogger.Information("{ConnectionString}", MaskConnectionString(Conn.ConnectionString));

        }

        yield break;

    }


    /// <summary>
    /// Parses the string and replaces the Password or Pwd value, matching keys without regard to
    /// case. For example, "Server=db;Password=abc" becomes "server=db;password=*****". Null or
    /// empty input is returned unchanged. Input that cannot be parsed is replaced entirely by
    /// "*****".
    /// </summary>
    private static string MaskConnectionString(string ConnectionString){
        if (string.IsNullOrEmpty(ConnectionString)){
            return ConnectionString;
        }
        try{
            var Builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            foreach (var Key in new[] { "Password", "Pwd" }){
                if (Builder.ContainsKey(Key)){
                    Builder[Key] = "*****";
                }
            }
            return Builder.ConnectionString;
        }
        catch (ArgumentException){
            return "*****";
        }
    }


}
