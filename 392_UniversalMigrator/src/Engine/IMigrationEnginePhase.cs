using System;
using System.Collections.Immutable;
using System.Linq;
using System.Collections.Generic;
using Autofac;
using Autofac.Core.Activators.Reflection;
using System.Collections.Concurrent;
using Autofac.Builder;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Engine;

public static class IMigrationEngineActions
{
    /// <summary>
    /// Create a phase that invokes an agent using the arguments from the command line
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public static IMigrationEngineAction InvokeAgent<T>()
        where T : IAgent
    {
        // Wraps a single agent type in a one-item action, so an agent invoked this way runs alone
        // in its action.
        return new MigrationEngineAction
        {
            Items = ImmutableArray.Create(typeof(T))
        };
    }

    public static IMigrationEngineAction Create(ReadOnlySpan<Type> values)
    {
        // The span is copied into a new immutable array, so the caller can reuse or change its
        // buffer afterwards. An empty span gives an action with no agents.
        return new MigrationEngineAction
        {
            Items = values.ToImmutableArray()
        };
    }
}

public class MigrationEngineAction : IMigrationEngineAction, IEnumerable<Type>
{
    /// <summary>
    /// All <see cref="Agents.IAgent"/> to execute within the phase. Each agent is kicked off around the same time in any order effectively in parallel
    /// </summary>
    public required ImmutableArray<Type> Items
    {
        get;
        init;
    }

    public System.Collections.Generic.IEnumerator<Type> GetEnumerator()
    {
        // AsEnumerable boxes the immutable array so it can be returned as IEnumerator; iteration
        // follows array order, even though agents are not run in that order.
        return Items.AsEnumerable().GetEnumerator();
    }
    
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
