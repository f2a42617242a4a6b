/*
 * Wraps any update step in its event-raising counterpart through a WithEvents call. Each call
 * builds a new wrapper around the given instance, so handlers attached to one wrapper do not fire
 * for calls made through another wrapper or through the bare instance.
 */
namespace UpdateFramework
{
    using UpdateFramework.Acquire;
    using UpdateFramework.Detect;
    using UpdateFramework.Deploy;
    using UpdateFramework.Invoke;
    using UpdateFramework.Update;

    public static class WithEventsExtensions
    {
        public static DetectUpdateWithEvents WithEvents(this DetectUpdate This)
        {
            return new DetectUpdateWithEvents(This);
        }

        public static AcquirePackageWithEvents WithEvents(this AcquirePackage This)
        {
            return new AcquirePackageWithEvents(This);
        }

        public static DeployPackageWithEvents WithEvents(this DeployPackage This)
        {
            return new DeployPackageWithEvents(This);
        }

        public static InvokePackageWithEvents WithEvents(this InvokePackage This)
        {
            return new InvokePackageWithEvents(This);
        }

        public static BackgroundUpdateWithEvents WithEvents(this BackgroundUpdate This)
        {
            return new BackgroundUpdateWithEvents(This);
        }
    }
}
