/*
 * Wraps a caller-supplied callback as a pipeline action that registers services into an Autofac
 * ContainerBuilder. Both constructors store a single async delegate, so RegisterAsync only has to
 * await it.
 */
namespace Framework;

using System.Text;
using Autofac;

public record CustomRegistrationExtensionPipelineBuilderAction:
	ExtensionPipelineBuilderAction,
	IRegisterAsync
{
#region Constructor
	/// <summary>
	/// Adapts a synchronous callback: the action runs to completion, and then an already-completed
	/// task is returned.
	/// </summary>
	public CustomRegistrationExtensionPipelineBuilderAction(Action<ContainerBuilder> Configure):
		this(x =>
		    {
		    	Configure(x);
		    	return Task.CompletedTask;
		    })
	{ }

	public CustomRegistrationExtensionPipelineBuilderAction(Func<ContainerBuilder, Task> Configure)
	{
		this.Configure = Configure;
	}
#endregion

#region Properties
	public Func<ContainerBuilder, Task> Configure { get; }
#endregion

#region Methods
	public async Task RegisterAsync(ContainerBuilder Builder, ILogger Logger)
	{
		await Configure(Builder).ConfigureAwait(ConfigureAwaitOptions.None);
	}

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(nameof(CustomRegistrationExtensionPipelineBuilderAction));
		builder.Append(" { ");
		// Builds "Name { members }". The space before the closing brace is added only when
		// PrintMembers reports that it wrote something.
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		// Appending the delegate as an object prints its delegate type name, not the callback's
		// body.
		builder.Append($"{nameof(Configure)} = "); builder.Append((object?)Configure);
		return true;
	}
#endregion
}
