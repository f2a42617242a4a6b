/*
 * Produces the waits between polls of a bulk action as an endless sequence that ends once Current
 * shows a response URL or a Succeeded, Failed or Cancelled status. Queued and Initializing get
 * fixed delays, and any other non-running status gets MaxDelay. While running, the wait is 80% of
 * the estimated time left, clamped to MinDelay..MaxDelay. The rate comes from the change in
 * Performed between the stored snapshot and Current.
 */
using System;
using System.Collections.Generic;
using CYNOVIA.Clio.Entities.Json;
using Math = System.Math;

namespace CYNOVIA.Clio.Http.Operations;

public class DefaultBulkSearchDelayProvider : BulkSearchDelayProviderBase
{
	/// <summary>
	/// Assumed rate until two timestamped snapshots allow one to be measured.
	/// </summary>
	private static double EstimatedItemsPerSecond_Default => 2000d;

	protected virtual double EstimatedItemsPerSecond { get; private set; } = EstimatedItemsPerSecond_Default;
	/// <summary>
	/// An action whose last action came within 2 s of creation counts as brand new and waits at
	/// least BrandNewDelay.
	/// </summary>
	protected virtual TimeSpan BrandNew { get; private set; } = TimeSpan.FromSeconds(2);
	protected virtual double QueuedDelay { get; private set; } = 30d;
	protected virtual double BrandNewDelay { get; private set; } = 5d;
	
	protected virtual double MinDelay { get; private set; } = 1d;
	protected virtual double MaxDelay { get; private set; } = 30d;

	/// <summary>
	/// Rate baseline; set from the first running snapshot and replaced whenever a rate is measured.
	/// </summary>
	protected BulkActionJson? Last_Changed { get; private set; }

	protected override IEnumerable<TimeSpan> Delays()
	{
		while (true)
		{
			if (Current == null)
			{
				yield break;
			}
			
			if (Current.Response_Url.IsNotBlank())
			{
				yield break;
			}
			
			if (Current.Status == BulkActionStatus.Succeeded)
			{
				yield break;
			}
			
			if (Current.Status == BulkActionStatus.Failed)
			{
				yield break;
			}
			
			if (Current.Status == BulkActionStatus.Cancelled)
			{
				yield break;
			}

			if (Current.Status == BulkActionStatus.Queued)
			{
				yield return TimeSpan.FromSeconds(QueuedDelay);
				continue;
			}

			if (Current.Status == BulkActionStatus.Initializing)
			{
				yield return TimeSpan.FromSeconds(BrandNewDelay);
				continue;
			}

			// Any other unknown status waits the maximum delay and then re-checks Current until
			// that status changes.
			if (Current.Status != BulkActionStatus.Running)
			{
				yield return TimeSpan.FromSeconds(MaxDelay);
				continue;
			}

			var remainingItems = Current.Requested - Current.Performed;
			var changeObserved = false;

			if (Last_Changed?.Performed != null &&
			    Last_Changed?.Last_Action_Performed_At != null &&
			    Current.Last_Action_Performed_At != null)
			{
				var previousPerformed = Last_Changed.Performed;
				var currentPerformed = Current.Performed;

				var previousAt = Last_Changed.Last_Action_Performed_At.Value;
				var currentAt = Current.Last_Action_Performed_At.Value;
				var elapsedSeconds = (currentAt - previousAt).TotalSeconds;

				EstimatedItemsPerSecond = (currentPerformed - previousPerformed) / elapsedSeconds;
				// When both differences are zero, 0/0 gives NaN and the default rate is restored.
				if (double.IsNaN(EstimatedItemsPerSecond))
				{
					EstimatedItemsPerSecond = EstimatedItemsPerSecond_Default;
				}
				
				changeObserved = true;
			}
			
			// Example: 10,000 remaining at 2000/s is 5 s, times 0.8 gives 4 s; 100,000 remaining
			// gives 40 s, capped to 30.
			var estimatedDelaySeconds = Math.Min((remainingItems / EstimatedItemsPerSecond) * 0.8, MaxDelay);
			estimatedDelaySeconds = Math.Max(estimatedDelaySeconds, MinDelay);

			
			if (Current.Last_Action_Performed_At != null)
			{
				var at = Current.Last_Action_Performed_At.Value;

				if (at - Current.Created_At <= BrandNew)
				{
					estimatedDelaySeconds = Math.Max(estimatedDelaySeconds, BrandNewDelay);
				}
				
			}

			if (changeObserved || Last_Changed == null)
			{
				Last_Changed = Current;
			}
			
			yield return TimeSpan.FromSeconds(estimatedDelaySeconds);
		}
	}
}
