/*
 * Defines the records that carry task, time-activity and user data for one service connector, plus
 * a command record that builds form content, an exception grouping several errors, a fixed
 * concurrency limit and the two shard endpoint sets. The JSON records extend debugger display by
 * appending their own fields to the builder returned by the base. The command record takes the
 * base content and chains one McAdd call per field. Shards builds its two Shard instances once, in
 * its static constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Connectivity.ZenleVik
{
	public record TaskEntryJson : JsonBase<long>
	{
		public string Name { get; init; }

		public string Description { get; init; }

		public TaskEntryPriority Priority { get; init; }

		public DateTimeOffset? Due_Date { get; init; }

		public bool Completed { get; init; }

		public IdReferenceJson<long, MatterJson> Case { get; init; }

		/// <summary>
		/// Nullable, so an absent staff list stays distinct from an empty array.
		/// </summary>
		public ImmutableArray<IdReferenceJson<long, UserJson>>? Staff { get; init; }

		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
	}
	public record TimeActivityCommand : ActivityCommand
	{
		public Optional<bool?> Flat_Fee { get; init; }

		public Optional<decimal?> Rate { get; init; }

		public Optional<double?> Hours { get; init; }

		/// <summary>
		/// The base activity content is built first, then flat_fee, rate and hours are added under
		/// bracketed time_activity keys in that order.
		/// </summary>
		protected override ExpandoObject GetNextContent()
		{
			return base.GetNextContent().McAdd(Flat_Fee, "time_activity[flat_fee]").McAdd(Rate, "time_activity[rate]")
				.McAdd(Hours, "time_activity[hours]");
		}

		/// <summary>
		/// Sets each of the three Optional fields to its default value before any object
		/// initializer runs.
		/// </summary>
		public TimeActivityCommand()
		{
			Flat_Fee = default;
			Rate = default;
			Hours = default;
		}
	}
	public record TimeActivityJson : ActivityJson
	{
		/// <summary>
		/// Rate arrives as a string here, while the command sends it as a decimal, so copying a
		/// read rate into a command needs a conversion.
		/// </summary>
		public string Rate { get; init; }

		public decimal? Hours { get; init; }

		public bool? Flat_Fee { get; init; }

		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)=> base.GetDebuggerDisplayBuilder(Builder);
	}
	public record UserJson : JsonBase<long>
	{
		public string Type { get; init; }

		public bool Active { get; init; }

		public string Email { get; init; }

		public string First_Name { get; init; }

		public string Middle_Initial { get; init; }

		public string Last_Name { get; init; }

		public string Cell_Phone_Number { get; init; }

		public string Work_Phone_Number { get; init; }

		public string Home_Phone_Number { get; init; }

		public string Title { get; init; }

		/// <summary>
		/// Shows Type, then Email, then an enabled status taken from Active.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)=> base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Email).Status.IsEnabled(Active);
	}
}
namespace UniversalMigrator.Connectivity.ZenleVik
{
	/// <summary>
	/// Lets several failures surface as one thrown exception.
	/// </summary>
	public class ApiException : AggregateException
	{
		public ApiException(IEnumerable<System.Exception> exceptions) : base(exceptions)
		{
		}
	}
}
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public static class RateLimits
	{
		/// <summary>
		/// Returns a constant limit of 8, the same for every endpoint.
		/// </summary>
		public static int ConcurrentRequestsPerEndpoint() => 8;
	}
}
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public record Shard : DisplayRecord
	{
		public required string Name { get; init; }

		public required ShardHost ApiHost { get; init; }

		public required ShardHost AuthHost { get; init; }

		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
	}
}
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public static class Shards
	{
		public static Shard Production { get; }
		public static Shard Staging    { get; }
		/// <summary>
		/// Runs once, before either property is first read. The production shard's Name is
		/// "default", not "production".
		/// </summary>
		static Shards()
		{
			Staging = new Shard
			{
				Name     = "staging",
				ApiHost  = ShardHosts.CreateHttps("api.zenlevik-staging.com"),
				AuthHost = ShardHosts.CreateHttps("auth.zenlevik-staging.com")
			};

			Production = new Shard
			{
				Name     = "default",
				ApiHost  = ShardHosts.CreateHttps("api.zenlevik.com"),
				AuthHost = ShardHosts.CreateHttps("auth.zenlevik.com"),
			};
		}
	}
}
namespace UniversalMigrator.Connectivity.ZenleVik.Json.Base
{
	internal class ResponseJson
	{
		public ResponseJson()
		{
		}
	}
}
