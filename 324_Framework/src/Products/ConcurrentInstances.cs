/*
 * Bit flags that can be combined; Default sets PerApplication and PerProcess, giving the value 33.
 */
namespace Framework.Products;

[Flags]
public enum ConcurrentInstances
{
    None = 0,
    PerApplication = 1,
    PerApplicationVersion = 2,
    PerMachine = 4,
    PerUser = 8,
    PerSession = 16,
    PerProcess = 32,
    Default = PerApplication | PerProcess,
}
