/*
 * Runs SQL completion scripts against the database. Each path from
 * Include_CompletionScript_SourcePath is read from disk and passed to InvokeScriptAsync.
 * InvokeScriptAsync skips blank scripts, splits the rest into batches with GetQueryText, and runs
 * each batch as raw SQL. Scripts and batches run one after another, in order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;





namespace UniversalMigrator.Common.Agents;


internal class CompletionScriptAgent : InjectorAgent<Include_Any, NoAgentArgs>{


    public required Include_CompletionScript_SourcePath Include_CompletionScript_SourcePath { protected get; init;  }


    protected override async IAsyncEnumerable<object> InvokeInternalAsync([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token){

        foreach(var Item in Include_CompletionScript_SourcePath.TryGetValue().EmptyIfNull()){

            var Name = Item;
            var Content = await File.ReadAllTextAsync(Item, Token).DefaultAwait();

            await InvokeScriptAsync(Name, Content, Token).DefaultAwait();
        }

        // The iterator yields no items; all of its work is done as side effects before it
        // completes.
        yield break;
    }


    private async Task InvokeScriptAsync(string Name, string Content, CancellationToken Token){
        if(Content.IsNotBlank()){

            AgentLogger.Information("Running Script {Script}", Name);

            foreach (var Query in GetQueryText(Content)){
                // Each batch gets its own context, which is disposed when that loop pass ends. The
                // command timeout is set to int.MaxValue seconds so that long-running batches are
                // not stopped by the default timeout.
                using var Context = ContextFactory();
                Context.Database.SetCommandTimeout(int.MaxValue);
                var Result = await Context.Database.ExecuteSqlRawAsync(Query, Token).DefaultAwait();
                AgentLogger.Information("Script Complete: {Rows} Modified", Result);
            }
        }
    }




    private IEnumerable<string> GetQueryText(string Content){

        // A batch ends only at a line exactly equal to "GO". Lines such as "go", " GO" or "GO;"
        // stay inside the current batch.
        var Delimiter = "GO";

        var Lines = Content.SplitLine().ToQueue();
        while(Lines.Any()){
            var Text = Lines.GetConsumingEnumerableFirst().TakeWhile(x => x != Delimiter).JoinLine(1);
            yield return Text;
        }

    }



}
