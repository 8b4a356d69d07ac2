using System.Diagnostics;
using System.Linq;
using Mono.Unix;
using Mono.Unix.Native;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.DependencyInjection;
using Xunit;

namespace SYDAFEN.Tests.Mobile;

/// <summary>The handheld's power failure, played by the signal SIGPWR (kill -PWR), with unsaved data.</summary>
public class PowerTests
{
    [Fact]
    public void ThePowerFailureSignalSavesPendingData()
    {
        // Takes SIGPWR too, so that this test process outlives the signal whatever else takes it.
        using var keepAlive = new UnixSignal(Signum.SIGPWR);
        using var program = new MobileProgram(twoVisits: false);
        program.OpenSite();
        // An access note typed in and not saved.
        const string typed = "Gate at the road end";
        Injector.Resolve<IGlobal>().AccessNotes.Single().Comments = typed;

        Syscall.kill(Syscall.getpid(), Signum.SIGPWR);

        var watch = Stopwatch.StartNew();
        string saved;
        do
        {
            MobileProgram.Pump();
            using var repository = program.Repository();
            saved = repository.AccessNotes.Single().Comments;
        }
        while (saved != typed && watch.ElapsedMilliseconds < 5000);
        Assert.Equal(typed, saved);
    }
}
