/*
 * Sets up progress tracking for a migration agent. WithParameters gathers the input frame, the
 * tracking-context factory and the agent name into a builder. Create turns that builder into a
 * ProgressTracker, hands out a wrapper around it through an out parameter, and returns the
 * tracker's async disposal, which the caller should await using for as long as it tracks.
 */
using System.Runtime.CompilerServices;
using System.Threading.Channels;
using Framework;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public static class ProgressTrackers
{
	/// <summary>
	/// Written as an extension on Frame so a call can start from the frame being migrated; nothing
	/// is checked here.
	/// </summary>
	public static ProgressTrackerBuilder WithParameters(this Frame Input, Func<DbContext> CreateTrackingContext, string AgentName)
	{
		return new()
		{
			Input = Input,
			CreateTrackingContext = CreateTrackingContext,
			AgentName = AgentName,
		};
	}
	public static TimeSpan SaveEvery { get; } = TimeSpans.OneSecond;
}
/// <include file='ProgressTrackerBuilder.xml' path='doc/ProgressTrackers/Member[@name="T:ProgressTrackerBuilder"]/*' />
public record ProgressTrackerBuilder : DisplayRecord
{
	/// <summary>the source frame that we're migrating.</summary>
	public required Frame Input { get; init; }
	/// <summary>the <see cref="DbContext"/> we insert <see cref="Log"/> s into.</summary>
	public required Func<DbContext> CreateTrackingContext { get; init; }
	/// <summary>the name to store in <see cref="DbContext"/>s.</summary>
	public required string AgentName { get; init; }
	public override string ToString()
	{
		var ret = new System.Text.StringBuilder();
		ret.Append("ProgressTrackerBuilder");
		ret.Append(" { ");
		if (PrintMembers(ret))
		{
			ret.Append(' ');
		}

		ret.Append('}');
		return ret.ToString();
	}
	protected override bool PrintMembers(System.Text.StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append("Input = ");
		builder.Append(this.Input);
		builder.Append(", CreateTrackingContext = ");
		builder.Append(this.CreateTrackingContext);
		builder.Append(", AgentName = ");
		builder.Append(this.AgentName);
		return true;
	}
	public override int GetHashCode()
	{
		return ((((base.GetHashCode() * -1521134295) + EqualityComparer<Frame>.Default.GetHashCode(this.Input)) * -1521134295) + EqualityComparer<Func<DbContext>>.Default.GetHashCode(this.CreateTrackingContext)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.AgentName);
	}
	public virtual bool Equals(ProgressTrackerBuilder? other)
	{
		return (object)this == other || (base.Equals(other)
		&& EqualityComparer<Frame>.Default.Equals(this.Input, other.Input)
		&& EqualityComparer<Func<DbContext>>.Default.Equals(this.CreateTrackingContext, other.CreateTrackingContext)
		&& EqualityComparer<string>.Default.Equals(this.AgentName, other.AgentName));
	}
}
public static class ProgressTrackerBuilderExtensions
{
	/// <returns>You should almost definitely always disposable await this return value.</returns>
	public static ConfiguredAsyncDisposable Create(this ProgressTrackerBuilder This, out EasyProgressTracker ret)
	{
		// Each call makes a new tracker, so every Create gives a separate tracker with its own
		// disposal.
		var Target = new ProgressTracker(This.Input, This.CreateTrackingContext, This.AgentName);
		ret = new(Target);
		// The cast reaches the tracker's IAsyncDisposable implementation, so disposing the
		// returned value disposes the same Target that ret wraps.
		return ((IAsyncDisposable)Target).DefaultAwait();
	}
}
/// <include file='ProgressTrackerBuilder.xml' path='doc/ProgressTrackers/Member[@name="T:EasyProgressTracker"]/*' />
public class EasyProgressTracker
{
	private ProgressTracker Target { get; }

	public EasyProgressTracker(ProgressTracker Target)
	{
		this.Target = Target;
		// Log is read once here, so this wrapper keeps that value even if the tracker's Log later
		// returns something else.
		this.Log = Target.Log;
	}

	public ILogger Log { get; }

	/// <summary>
	/// Passes the exception unchanged to the wrapped tracker.
	/// </summary>
	public void Error(Exception ex)
	{
		Target.Error(ex);
	}

}
