/*
 * Base for queued actions that move themselves from the model's pending list to in-progress, then
 * to complete, on the dispatcher, running the subclass work in between.
 */
using System;
using System.Collections;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace UniversalMigrator.Common.IxroNo.Wpf
{
	public abstract record QueueActionBase
		: DisplayRecord
	{
		private readonly QueueActionContextBase context;
		public virtual QueueActionContextBase Context { get => this.context; init => this.context = value; }
		private readonly SafeCancellationTokenSource tokenSource;
		protected SafeCancellationTokenSource TokenSource { get => this.tokenSource; init => this.tokenSource = value; }
		protected QueueActionBase(QueueActionContextBase Context)
		{
			this.Context = Context;
			this.TokenSource = new();
		}
		/// <summary>
		/// Cancels through the interface on the action's own token source, which the constructor
		/// creates.
		/// </summary>
		public void Cancel() => ((ICancellationTokenSource)this.TokenSource).Cancel();
		public async Task InvokeAsync()
		{
			await this.Context.Dispatcher.InvokeAsync(() =>
			{
				// Adds to in-progress before removing from pending, so the action is always in at
				// least one list.
				this.Context.Model.Queue.ItemsInProgress.Add(this);
				this.Context.Model.Queue.ItemsPending.Remove(this);
			});
			// The subclass work's exceptions are logged and not rethrown, so a failed action still
			// reaches the complete list.
			try
			{
				await this.InvokeInternalAsync();
			}
			catch (Exception ex)
			{
				this.Context.Logger.Error(ex);
			}
			await this.Context.Dispatcher.InvokeAsync(() =>
			{
				this.Context.Model.Queue.ItemsComplete.Add(this);
				this.Context.Model.Queue.ItemsInProgress.Remove(this);
			});
		}
		protected abstract Task InvokeInternalAsync();
	}
	public abstract record QueueActionBase<TContext>
		: QueueActionBase
		where TContext: QueueActionContextBase
	{
		protected QueueActionBase(TContext Context) : base(Context) => this.Context = Context;
	}
}
