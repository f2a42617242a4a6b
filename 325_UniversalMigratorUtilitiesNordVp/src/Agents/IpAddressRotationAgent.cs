/*
 * Changes the public IP address by reconnecting the installed VPN client to a different server at
 * intervals. GetItemsAsync clamps the interval and offset from Rotate_Ip_Addresses and finds the
 * client executable. It then loops: download the server list, pick a server with GetBestServer,
 * connect through ConnectAndWaitAsync, confirm the new address with the public-IP endpoint, and
 * wait a randomised time. A failure counter shared across the loop's steps forces a disconnect and
 * a three-minute pause after five failures. A per-server history of last connect times pushes
 * recently used servers to the back of the queue.
 */
using System.Collections.Immutable;
using System.Net.NetworkInformation;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.NordVpn;
using UniversalMigrator.Utilities.NordVpn.Agents;

namespace UniversalMigrator.Utilities.NordVpn.Agents;

internal class IpAddressRotationAgent : Agent<
	/*I*/ object, Include_Any>
{
	public required Rotate_Ip_Addresses Rotate_Ip_Addresses { get; init; }
	public required Select_Server_Names_Resolved SelectServerNames { get; init; }

	/// <summary>
	/// Passes each input through unchanged, since the rotation work happens in GetItemsAsync.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		/*I*/ object Input,
		QueryExtractorInputContext InputContext)
	{
		yield return Input;
	}

	/// <summary>
	/// The background watcher keeps the base settings but uses a one-hour delay.
	/// </summary>
	protected override BackgroundWatcherTaskAsync CreateBackgroundWatcher()
	{
		return base.CreateBackgroundWatcher() with { Delay = TimeSpans.OneHour };
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync(
		CancellationToken Token)
	{
		ApiClient _Api = await ApiClient.CreateAsync().DefaultAwait();

		// The base interval is clamped to between one hour and one day, and debug builds drop the
		// lower bound to zero so rotation can be tried quickly.
		TimeSpan SET_MINIMUM = TimeSpans.OneHour;
		TimeSpan SET_MAXIMUM = TimeSpans.OneDay;

		if (Build.IsDebug)
		{ SET_MINIMUM = TimeSpan.Zero; }

		long Interval =
			Math.Clamp(
				Rotate_Ip_Addresses.Rotate_Base.Ticks, SET_MINIMUM.Ticks, SET_MAXIMUM.Ticks);

		// The offset is clamped to between zero and the interval, so a three-hour offset with a
		// one-hour interval becomes one hour.
		long Offset =
			Math.Clamp(
				Rotate_Ip_Addresses.Ratate_Offset.Ticks, 0, Interval);

		// Nothing can be invoked without an installed path, so in that case the enumeration logs
		// and ends.
		string? NordPath = Launcher.Default.GetInstalledPath();

		NordVpnExe? NordExe = null;
		if (NordPath.IsNotBlank()) { NordExe = new NordVpnExe { FullPath = NordPath }; } else
		{
			AgentLogger.Error("Nord VPN was not detected.");
			yield break;
		}

		await foreach (object _Item in GetItemsAsync(_Api, Interval, Offset, NordExe, Token).DefaultAwait())
		{ yield return _Item; }
	}

	private async IAsyncEnumerable<object> GetItemsAsync(
		ApiClient ApiClient, long RotateEvery, long RotateOffset,
		NordVpnExe NordExe,
		CancellationToken Token)
	{
		// Maps each server id to the time it was last connected, and is replaced by the trimmed
		// copy that GetBestServer returns.
		Dictionary<long, DateTimeOffset> History = [];

		ServerResponseJson? Nodes = null;

		int Attempts = 0;

		int AttempsMaximum = 5;
		TimeSpan RestavleAfter = TimeSpan.FromMinutes(3);

		while (Token.ShouldContinue())
		{
			bool Connected = true;
			bool GotBestServers = false;

			// The wait is the interval plus random ticks in [0, offset). With the defaults that is
			// one hour plus up to just under one hour.
			TimeSpan Waitout =
				new(RotateEvery + Random.Shared.NextInt64(0, RotateOffset));

			// After five failures the agent disconnects and pauses three minutes. If the
			// disconnect throws, Connected becomes false and this pass skips the download and
			// connect steps.
			if (Attempts >= AttempsMaximum)
			{
				Exception? DisconnectError = null;

				try
				{
					AgentLogger.Warning(
						"[IP ATTEMPTS] More then {Attempts} have failed so we are disconnecting for {Waitout}.",
						Attempts, RestavleAfter);
					await NordExe.DisconnectAsync().DefaultAwait();
					await SafeDelay.DelayAsync(RestavleAfter, Token).DefaultAwait();
				}
				catch (Exception _Exception)
				{
					DisconnectError = _Exception;
					Attempts++;

					Connected = false;
				}

				yield return DisconnectError!;
			}

			if (Connected)
			{
				Exception? Error = null;
				int State = 0;
				try
				{
					AgentLogger.Information("Downloading connection parameters for available servers...");
					// Keeps the previous server list when the API returns null.
					Nodes = await ApiClient.Server.GetAsync().DefaultAwait() ?? Nodes;

					GotBestServers = true;
				}
				catch (Exception _Exception)
				{
					Error = _Exception;
					State = 1;
				}

				// A failed download counts as an attempt and disconnects the client, so the next
				// pass starts disconnected.
				if (State == 1)
				{
					Attempts++;

					await NordExe.DisconnectAsync().DefaultAwait();
				}

				yield return Error!;
			}

			if (GotBestServers)
			{
				Exception? Error = null;

				try
				{
					(ServerJson? Server, History) = GetBestServer(Nodes!, History);
					string? ServerName = Server?.Name;

					// When no server matches, rotation ends completely instead of retrying.
					if (ServerName == null)
					{ AgentLogger.Error("Could not determine the best matching server."); yield break; }

					bool GotServer =
						await ConnectToServerAsync(NordExe, Server!.Id, ServerName, History, ApiClient, Token).DefaultAwait();
					// Success resets the failure counter. Failure sets the wait to zero, so the
					// next pass retries at once.
					if (GotServer)
					{
						Attempts = 0;
					} else
					{
						Waitout = TimeSpan.Zero;

						Attempts++;
					}

					AgentLogger.Information("We connected to the server \"{Server}\" we will reconnect in {Interval}.", Waitout);
					await SafeDelay.DelayAsync(
						Waitout, Token).DefaultAwait();
				} catch (Exception _Exception)
				{
					Error = _Exception;

					Attempts++;
				}

				yield return Error!;
			}
		}
	}

	private async Task<bool> ConnectToServerAsync(
		NordVpnExe NordExe, long ServerId, string ServerName,
		Dictionary<long, DateTimeOffset> History,
		ApiClient PublicIpAddressService,
		CancellationToken Token)
	{
		bool ret = false;

		// The time is recorded before connecting, so a server that fails still moves behind
		// untried servers in the ordering.
		History[ServerId] = DateTimeOffset.Now;
		AgentLogger.Information("Connecting to the server \"{Server}\".", ServerName);
		await ConnectAndWaitAsync(NordExe, ServerName).DefaultAwait();
		try
		{
			// Success means the public-IP service returned a response. A thrown error is logged
			// and the method returns false.
			IpResponseJson? _Got = await PublicIpAddressService.PublicIpAddress.GetAsync(Token).DefaultAwait();
			if (_Got != null)
			{
				AgentLogger.Information(
					"[ISP]: \"{ISP}\", [Location]: \"{Location}\", [IP]: \"{IP}\".",
					_Got.Isp, _Got.GetLocation(), _Got.Ip);
				ret = true;
			}
		} catch (Exception _Exception)
		{
			_Exception.Ignore();
			AgentLogger.Error("[Unknown data from PublicIpAddress.info]");
		}

		return ret;
	}

	private (ServerJson? ServerIp, Dictionary<long, DateTimeOffset> FinalHistory) GetBestServer(
		ServerResponseJson Nodes, Dictionary<long, DateTimeOffset> History)
	{
		// Ids of groups whose title, and locations whose country name, match the configured
		// selection.
		ImmutableHashSet<long> Groups =
			(Nodes?.Groups)
				.EmptyIfNull()
				.Where(x => SelectServerNames.IsMatch(x.Title))
				.Select(x => x.Id).ToImmutableHashSet();

		ImmutableHashSet<long> Locations =
			(Nodes?.Locations)
				.EmptyIfNull()
				.Where(x => SelectServerNames.IsMatch(x.Country?.Name))
				.Select(x => x.Id).ToImmutableHashSet();

		List<ServerJson> Servers =
			(Nodes?.Servers)
				.EmptyIfNull().OrderBy(x => x.Load)
				.ToList();

		Dictionary<long, TechnologyJson> Technologies =
			(Nodes?.Technologies)
				.EmptyIfNull()
				.ToDictionary(x => x.Id);

		// A server qualifies if its name, a group or a location matches. It must also offer online
		// OpenVPN TCP and UDP, have none of the dedicated or XOR variants, and be online itself.
		// Results are ordered by load.
		List<ServerJson> Avaliable =
			Servers
				.Where(x =>
					SelectServerNames.Values.Any(y => y.IsMatch(x.Name.Coalesce())) ||
					Groups.Overlaps(x.Group_Ids.EmptyIfNull()) ||
					Locations.Overlaps(x.Location_Ids.EmptyIfNull()))
				.Select(x =>
				new
				{
					x,
					OnlineTechs =
						x.Technologies
							.EmptyIfNull()
							.Where(y => y.Status == ConnectivityStatus.Online)
							.ToList()
				})
				.Select(x => new
				{
					x.x,
					Techs =
						x.OnlineTechs
							.Select(y => Technologies.TryGetValue(y.Id)?.Identifier)
							.WhereIsNotNull()
							.ToHashSet(StringComparer.InvariantCultureIgnoreCase)
				})
				.Where(x => x.Techs.IsSupersetOf([
					TechnologyJsonIdentifier.OpenVpn_Tcp,
					TechnologyJsonIdentifier.OpenVpn_Udp,]))
				.Where(x => !x.Techs.Overlaps([
					TechnologyJsonIdentifier.OpenVpn_Dedicated_Tcp,
					TechnologyJsonIdentifier.OpenVpn_Dedicated_Udp,]))
				.Where(x => !x.Techs.Overlaps([
					TechnologyJsonIdentifier.OpenVpn_Xor_Tcp,
					TechnologyJsonIdentifier.OpenVpn_Xor_Udp,]))
				.Where(x => x.x!.Status == ConnectivityStatus.Online)
				.OrderBy(x => x.x!.Load).Select(x => x.x!)
				.ToList();

		// Servers never connected get MinValue and sort first, then come the oldest used. Ties go
		// to lower load, then a random order.
		List<ServerJson> ByHistory =
			Avaliable.Select(x => new
			{
				x,
				Index =
					History.GetValueOrDefault(x.Id,
					DateTimeOffset.MinValue)
			}).OrderBy(x => x.Index).ThenBy(x => x.x.Load).ThenBy(x => Random.Shared.Next())
			.Select(x => x.x)
			.ToList();

		// When the candidate list is short (four or fewer, or under half), the history drops its
		// older half. For example, six entries keep the three most recent, and the dropped servers
		// sort as never used again.
		if (ByHistory.Count < Avaliable.Count / 2 || ByHistory.Count <= 4)
		{ History =
			History.OrderBy(x => x.Value)
				.Skip(History.Count / 2).ToDictionary(); }

		ServerJson? Server = ByHistory.FirstOrDefault();

		return (Server, History);
	}

	/// <summary>
	/// Starts the connect, then checks once a second for up to 30 seconds for a TUN interface that
	/// is Up and has unicast, DNS and DHCP server addresses.
	/// </summary>
	private async Task ConnectAndWaitAsync(NordVpnExe NordExe, string ServerName)
	{
		await NordExe.ConnectServerAsync(ServerName).DefaultAwait();
		SafeCancellationTokenSource NetworkToken = SafeCancellationTokenSources.CreateLinkedTokenSource();
		try
		{
			NetworkToken.CancelAfter(TimeSpan.FromSeconds(30));
			bool Continue = true;
			while (NetworkToken.Token.ShouldContinue() && Continue)
			{
				foreach (NetworkInterface _Interface
					in NetworkInterface.GetAllNetworkInterfaces())
				{
					if (_Interface.Name.AsText().Contains(NordVpnExeExtensions.TUN) ||
						(_Interface.Description.AsText().Contains(NordVpnExeExtensions.TUN)))
					{
						if (_Interface.OperationalStatus ==
							OperationalStatus.Up)
						{
							IPInterfaceProperties? _IP_Properties = _Interface.GetIPProperties();

							if (_IP_Properties.UnicastAddresses.Any() &&
								_IP_Properties.DnsAddresses.Any() &&
								_IP_Properties.DhcpServerAddresses.Any())
							{
								// We are connected again!
								Continue = false;
								// Cancelling the linked token ends the outer while loop once the
								// break leaves the interface scan.
								await NetworkToken.CancelAsync().DefaultAwait();
								break;
							}
						}
					}
				}

				await SafeDelay.DelayAsync(TimeSpans.OneSecond,
					NetworkToken.Token).DefaultAwait();
			}
		}
		finally
		{
			NetworkToken?.Dispose();
		}
	}
}
