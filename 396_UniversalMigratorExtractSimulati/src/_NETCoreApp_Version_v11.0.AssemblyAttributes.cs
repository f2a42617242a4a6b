using System;

[assembly: System.Runtime.Versioning.TargetFrameworkAttribute(".NETCoreApp,Version=v11.0", FrameworkDisplayName = "")]
