/*
 * Tests the extension pipeline builder. Registrations run in the order they are written, and an
 * Include runs its actions where it stands, skipping a null entry. The started extension's
 * StartAsync runs only after every registration, and the pipeline ends in Start_Success.
 */
using Autofac;
using Framework;

namespace UniversalMigrator.Tests.Framework;

public class ExtensionPipelineBuilderTests
{
	public class Recorder(List<string> Calls) : Extension
	{
		protected override Task StartAsync()
		{
			Calls.Add("start");
			return Task.CompletedTask;
		}
	}

	[Fact]
	public async Task Registrations_RunInWrittenOrder_IncludesInPlace_StartsAfterAll()
	{
		var Calls = new List<string>();
		// Recorder is named in Start before the list it needs is registered, and its "start" comes
		// after "last", so it is resolved only once all registrations have run.
		var Pipeline = new ExtensionPipelineBuilder()
			.Start<Recorder>()
			.RegisterAction(_ => Calls.Add("first"))
			.Include(x => x.RegisterAction(_ => Calls.Add("include 1")), null!, x => x.RegisterAction(_ => Calls.Add("include 2")))
			.RegisterInstance(Calls)
			.RegisterType<Recorder>()
			.RegisterAction(_ => Calls.Add("last"))
			.Build(null!);

		await ExtensionHelpers.StartExtension.InvokeAsync(Pipeline);

		Assert.Equal(["first", "include 1", "include 2", "last", "start"], Calls);
		Assert.Equal(ExtensionState.Start_Success, Pipeline.State);
	}
}
