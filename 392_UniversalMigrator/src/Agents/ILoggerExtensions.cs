/*
 * Wraps a logger with fixed message templates for flags, authentication failures, phase start and
 * finish, progress and completion. The methods shown accept a null logger and then do nothing. The
 * counter-based ShowProgress filters out ProcessingItem types, picks Error or Information per
 * type, and localizes type names. It then writes either one line with a throughput rate or a total
 * line followed by one line per type that gained items.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json;

using CsvHelper.Configuration.Attributes;

using Framework;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public static class ILoggerExtensions
{

	/// <summary>
	/// Logs the option's friendly type name together with its enabled state.
	/// </summary>
	public static void LogFlag(
		this ILogger? This
		, IFlagOption Input
		)
	{
		if (This is not null)
			This.Information("{Key} is set to {Value}"
				, Input.GetType().GetFriendlyName()
				, Input.IsEnabled()
			);
	}


	#region AuthenticationLogger
	public static void BotClickerAuthentication_Launched(
		this ILogger? This
		)
	{
		if (This is not null)
			This.Information("A web browser will prompt you to authenticate.");
	}

	public static void AuthenticationError_NoAuthentication(
		this ILogger? This
		)
	{
		if (This is not null)
			This.Error("No users are currently authenticated.  Please log in.");
	}
	public static void AuthenticationError_DifferentShards(
		this ILogger? This
		)
	{
		if (This is not null)
			This.Error("Authentication is invalid because the authenticated users access different shards/servers.");
	}
	public static void AuthenticationError_DuplicateAuthentication(
		this ILogger? This
		)
	{
		if (This is not null)
			This.Error("Authentication is invalid because the same user is authenticated twice.");
	}
	public static void AuthenticationError_DifferentOrganizations(
		this ILogger? This
		)
	{
		if (This is not null)
			This.Error("Authentication is invalid because users are authenticated to different organizations.");
	}
	#endregion AuthenticationLogger


	public static void Starting(
		this ILogger? This
		, string Type
		)
	{
		if (This is not null)
			This.Information("Starting {Type}", Type);
	}
	public static void Finishing(
		this ILogger? This
		, string Type
		)
	{
		if (This is not null)
			This.Information("Finished {Type}", Type);
	}

	/// <summary>
	/// The line shows Total and TypeName only; Added is not part of the message and no rate is
	/// computed.
	/// </summary>
	public static void ShowProgressItem(
		this ILogger? This
		, LogLevel MessageType
		, string TypeName
		, long Added
		, long Total
		)
	{
		var messageTemplateItem = "  Added {Total,10:n0}   {TypeName,-20}";

		if (This is not null)
			This.Log(MessageType, messageTemplateItem, Total, TypeName);

	}

	public static void ShowProgress(
		this ILogger? This
		, LogLevel MessageType
		, string TypeName
		, long Added
		, long Total
		, DateTimeOffset Started_At
		)
	{
		// Throughput falls back from per second to per minute to per hour while it stays below 1,
		// so 30 items over 120 seconds gives 0.25/s, then 15/m.
		var duration = DateTimeOffset.UtcNow - Started_At;
		var itemsPerSecond = Total / duration.TotalSeconds;
		var itemsPerUnit = "s";
		if (itemsPerSecond < 1.0)
		{
			itemsPerSecond = Total / duration.TotalMinutes;
			itemsPerUnit = "m";
		}
		if (itemsPerSecond < 1.0)
		{
			itemsPerSecond = Total / duration.TotalHours;
			itemsPerUnit = "h";
		}

		var messageTemplate = "  Added {Total,10:n0} {TypeName,-20} @ {ItemsPerValue,7:0.00} / {ItemsPerUnit}";

		if (This is not null)
			This.Log(MessageType
				, messageTemplate
				, Total
				, TypeName
				, itemsPerSecond
				, itemsPerUnit);
	}


	/// <summary>
	/// A type is logged at Error when AllBaseTypes of it contains Frame&lt;ErrorPacket&gt;,
	/// ErrorPacket or Exception; every other type stays at Information.
	/// </summary>
	private static LogLevel GetMessageType(Type Type)
	{
		LogLevel retValue = LogLevel.Information;
		var baseTypes = Type.AllBaseTypes();
		if (baseTypes.Contains(typeof(Frame<ErrorPacket>)))
			retValue = LogLevel.Error;
		if (baseTypes.Contains(typeof(ErrorPacket)))
			retValue = LogLevel.Error;
		if (baseTypes.Contains(typeof(Exception)))
			retValue = LogLevel.Error;
		return retValue;
	}
	/// <summary>
	/// Memoizes the ProcessingItem check per type; the concurrent dictionary lets progress calls on
	/// different threads share it.
	/// </summary>
	private static System.Collections.Concurrent.ConcurrentDictionary<Type, bool> IsProcessingItem_Cache { get; } = new System.Collections.Concurrent.ConcurrentDictionary<Type, bool>();
	private static bool IsProcessingItem(Type Input)
	{
		return IsProcessingItem_Cache.GetOrAdd(Input, x => Input.AllBaseTypes().Contains(typeof(ProcessingItem)));
	}

	/// <summary>
	/// Copies every entry whose key type is not a ProcessingItem into a new counter with the
	/// default comparer; the input counter is left unchanged.
	/// </summary>
	private static Counter<Type> WithoutProcessingItems(this Counter<Type> Input)
	{
		var retValue = new Counter<Type>();

		foreach (var item in Input)
		{
			if (IsProcessingItem(item.Key) == false)
				retValue.Add(item.Key, item.Value);
		}
		return retValue;
	}

	public static void ShowProgress(
		this ILogger Logger
		, Counter<Type> AllByTypeWithProcessingItems
		, Counter<Type> NewByTypeWithProcessingItems
		, Localizer Localizer
		, DateTimeOffset Started_At
		)
	{
		var AllByType = AllByTypeWithProcessingItems.WithoutProcessingItems();
		var NewByType = NewByTypeWithProcessingItems.WithoutProcessingItems();

		// Non-processing-items
		var selector = AllByType;

		// When no non-processing type gained items, both the listed types and the added counts
		// revert to the unfiltered counters, so a phase that only produced processing items still
		// reports progress.
		if (NewByType.Count == 0)
		{
			selector = AllByTypeWithProcessingItems;

			// Replace NewCounts with (new values from) processing items
			NewByType = NewByTypeWithProcessingItems;
		}

		if (selector.Count >= 1)
		{
			// With a single type, one line with a rate is written, and only if that type gained
			// items.
			if (selector.Count == 1)
			{
				foreach (var item in selector)
				{
					var typeName = item.Key;
					var typeTotal = item.Value;
					var typeAdded = NewByType.GetCount(typeName);
					var type = Localizer.Localize(typeName);
					var messageType = GetMessageType(typeName);

					if (typeAdded > 0)
						Logger.ShowProgress(messageType, type, typeAdded, typeTotal, Started_At);
				}
			}
			else if (selector.Count > 1)
			{
				// With several types, a summary line reports all added items against the grand
				// total; then the types that gained items follow, higher LogLevel values first,
				// then by name ignoring case.
				Logger.ShowProgress(LogLevel.Information, "Total Items", NewByType.Total, selector.Total, Started_At);

				foreach (var item in selector
					.Select(item => new
					{
						MessageType = GetMessageType(item.Key),
						TypeName = Localizer.Localize(item.Key),
						TypeTotal = item.Value,
						TypeAdded = NewByType.GetCount(item.Key)
					})
					.Where(x => x.TypeAdded > 0)
					.OrderByDescending(x => x.MessageType)
					.ThenBy(x => x.TypeName.ToUpperInvariant())
					.ToList()
					)
				{
					Logger.ShowProgressItem(item.MessageType, item.TypeName, item.TypeAdded, item.TypeTotal);
				}
			}
		}
	}

	public static void ShowCompletion(this ILogger Logger, Counter<Type> TotalsByType, DateTimeOffset StartDate)
	{
		ShowCompletion(Logger, TotalsByType, StartDate, DateTimeOffset.Now);
	}
	/// <summary>
	/// The rate is the counter's Total divided by the seconds between StartDate and EndDate; the
	/// overload above passes the current local time as EndDate.
	/// </summary>
	public static void ShowCompletion(
		this ILogger Logger
		, Counter<Type> TotalsByType
		, DateTimeOffset StartDate
		, DateTimeOffset EndDate
		)
	{
		var duration = EndDate - StartDate;
		var total = TotalsByType.Total;
		var itemsPerSecond = total / duration.TotalSeconds;

		Logger?.Information("Saving:  Finished! {Totals:n0} items took {Duration:0.00} Minutes ({ItemsPerSecond:0.00} / sec)"
			, total
			, duration.TotalMinutes
			, itemsPerSecond
			);
	}

	/// <summary>
	/// These short helpers use a null-conditional call, so a null logger is ignored just as in the
	/// methods above.
	/// </summary>
	public static void SavingCanceled(this ILogger This)
		=> This?.Warning("Saving:  Canceled!");

	public static void Canceling(this ILogger This)
		=> This?.Warning("Canceling...");

	public static void Skipped(this ILogger This)
		=> This?.Warning("Skipped.");

	public static void Success(this ILogger This)
		=> This?.Information("Success!");

	public static void UnableToConnect(this ILogger This)
		=> This?.Error("Unable to connect!");

	public static void AuthenticationRequired(this ILogger This, string? PotentialApp = null)
	{
		// Falls back to a generic phrase when no application name is given.
		var nextApp = PotentialApp ?? "the requested application";
		This?.Error("Unable to connect.  Please authenticate to {App}.", nextApp);
	}

	public static void TestingCredentials(this ILogger This)
		=> This?.Information("Testing Credentials...");

}// ILoggerExtensions
