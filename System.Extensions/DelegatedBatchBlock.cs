namespace System.Threading.Tasks.Dataflow;

/// <summary>
/// A batching block that hands every call on to the <see cref="BatchBlock{T}"/> in
/// <see cref="Delegated"/>, which the derived class sets in its constructor; the virtual members
/// let it step in when a batch is triggered, on completion and on each incoming message.
/// </summary>
public abstract class DelegatedBatchBlock<T> : IPropagatorBlock<T, T[]>
{
	protected BatchBlock<T> Delegated { get; set; }

	public Task Completion => Delegated.Completion;

	public virtual void TriggerBatch() => Delegated.TriggerBatch();

	public virtual void Complete() => Delegated.Complete();

	public virtual void Fault(Exception exception) => ((IDataflowBlock)Delegated).Fault(exception);

	protected virtual DataflowMessageStatus OfferMessage(DataflowMessageHeader messageHeader, T messageValue, ISourceBlock<T> source, bool consumeToAccept) =>
		((ITargetBlock<T>)Delegated).OfferMessage(messageHeader, messageValue, source, consumeToAccept);

	DataflowMessageStatus ITargetBlock<T>.OfferMessage(DataflowMessageHeader messageHeader, T messageValue, ISourceBlock<T>? source, bool consumeToAccept) =>
		OfferMessage(messageHeader, messageValue, source, consumeToAccept);

	public IDisposable LinkTo(ITargetBlock<T[]> target, DataflowLinkOptions linkOptions) => Delegated.LinkTo(target, linkOptions);

	T[]? ISourceBlock<T[]>.ConsumeMessage(DataflowMessageHeader messageHeader, ITargetBlock<T[]> target, out bool messageConsumed) =>
		((ISourceBlock<T[]>)Delegated).ConsumeMessage(messageHeader, target, out messageConsumed);

	bool ISourceBlock<T[]>.ReserveMessage(DataflowMessageHeader messageHeader, ITargetBlock<T[]> target) =>
		((ISourceBlock<T[]>)Delegated).ReserveMessage(messageHeader, target);

	void ISourceBlock<T[]>.ReleaseReservation(DataflowMessageHeader messageHeader, ITargetBlock<T[]> target) =>
		((ISourceBlock<T[]>)Delegated).ReleaseReservation(messageHeader, target);
}
