/*
 * Checks NinjectContainer resolution: an instance registered under a name is returned as itself,
 * an unnamed request falls through to the bindings of the kernel registered as IKernel, and with
 * no binding TryResolve gives null where Resolve throws.
 */
using System;
using Ninject;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Encryption;
using SYDAFEN.Common.Utility.Logging;
using Xunit;

namespace SYDAFEN.Tests.Utility;

public class DependencyInjectionTests
{
    [Fact]
    public void ServicesResolveFromRegistrationsAndFromTheRegisteredKernel()
    {
        var kernel = new StandardKernel();
        kernel.Bind<IEncryptor>().To<Encryptor>();
        var container = new NinjectContainer();
        var named = new Encryptor();
        container.Register(typeof(IKernel), kernel, null);
        container.Register(typeof(IEncryptor), named, "named");

        Assert.Same(named, container.Resolve(typeof(IEncryptor), "named", null));
        Assert.IsType<Encryptor>(container.Resolve(typeof(IEncryptor), null, null));
        // The unnamed resolve builds a new Encryptor from the kernel binding rather than returning
        // the named instance.
        Assert.NotSame(named, container.Resolve(typeof(IEncryptor), null, null));
    }

    [Fact]
    public void TryResolveGivesNullWhereTheKernelCannotActivateTheTypeAndResolveThrows()
    {
        Injector.TryRegister<ILogger>(new Logger("SYDAFEN.Tests", new string[0]));
        var container = new NinjectContainer();
        // This kernel has no IEncryptor binding, so the interface cannot be activated.
        container.Register(typeof(IKernel), new StandardKernel(), null);

        Assert.Null(container.TryResolve(typeof(IEncryptor), null, null));
        Assert.ThrowsAny<Exception>(() => container.Resolve(typeof(IEncryptor), null, null));
    }
}
