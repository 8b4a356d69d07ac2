/*
 * Checks that TreeMapping.ViewModelToDomain copies the screen's tree id onto the stored Tree and
 * never turns a stored WasAged of true back to false.
 */
using System;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.ViewModel.Mappings.TreeDetail;
using Xunit;

namespace SYDAFEN.Tests.ViewModel;

public class TreeMappingTests
{
    static TreeMappingTests() => ProgramServices.RegisterTracking();

    [Theory]
    [InlineData(null, true, true)]
    [InlineData(false, true, true)]
    [InlineData(true, false, true)]
    [InlineData(false, null, false)]
    public void SavingTheScreenNeverClearsAnAgedTree(bool? stored, bool? onScreen, bool? expected)
    {
        var tree = new Tree { WasAged = stored };
        var vm = new TreeDetailVm { TreeId = Guid.NewGuid(), WasAged = onScreen };

        // The four cases give true whenever either side is true, and false when the stored value
        // is false and the screen has none.
        new TreeMapping().ViewModelToDomain(vm, tree);

        Assert.Equal(expected, tree.WasAged);
        Assert.Equal(vm.TreeId, tree.Id);
    }
}
