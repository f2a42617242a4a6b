/*
 * Groups the per-shard registrations of one named application and picks the one whose shard API
 * host name matches a given host. Its text output lists Name and Applications, and its debugger
 * display adds Name.
 */
using System;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Text;

namespace UniversalMigrator.Connectivity.HelloSign;

public record GlobalApplication : DisplayRecord
{
    public required String Name { get; init; }

    public required ImmutableArray<Application> Applications { get; init; }

    /// <summary>
    /// A null shard, or a shard without an API host, passes a null host name.
    /// </summary>
    public Application? ForShard(Shard? Shard) => ForShard(Shard?.ApiHost?.HostName);

    public Application? ForShard(String? HostName)
        => (Applications.Where(x => x.Shard.ApiHost.HostName.AsText().Equals(HostName)))
           .FirstOrDefault();

    #region DisplayRecord

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Name);

    public override String ToString()
    {
        var Result = new StringBuilder()
            .Append(nameof(GlobalApplication))
            .Append(" { ");

        if (PrintMembers(Result))
            Result.Append(' ');

        Result.Append('}');

        return Result.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append(nameof(Name) + " = ").Append($"{Name}");
        builder.Append(", " + nameof(Applications) + " = ").Append(Applications.ToString());
        return true;
    }

    #endregion
}
