/*
 * Registers an object with an Autofac container builder under its own runtime type, every
 * interface it implements and the types AllBaseTypes returns for it.
 */
using System.Reflection;

namespace Autofac;

public static class AutofacExtensions
{
    public static void RegisterInstances(this ContainerBuilder This, object Instance)
    {
        // Reflection closes the private generic method over the runtime type; if that method isn't
        // found, nothing is registered.
        if (typeof(AutofacExtensions).GetMethod(nameof(RegisterInstancesInternal), BindingFlags.Static | BindingFlags.NonPublic) is { } Method)
            Method.MakeGenericMethod(Instance.GetType()).Invoke(null, new object[] { This, Instance });
    }

    private static void RegisterInstancesInternal<T>(this ContainerBuilder This, T Instance) where T : class
    {
        var BaseTypes = Instance.GetType().AllBaseTypes();

        This.RegisterInstance(Instance)
            .AsSelf()
            .AsImplementedInterfaces()
            .As(BaseTypes.ToArray());
    }
}
