/*
 * Checks that Net40Helper.Run runs work on another background thread and faults with the work's
 * own exception. Also checks that UpdataHubMapping builds a 128-entry mapping for an irregular
 * cabinet and leaves it null otherwise. Each mapping test goes through Map, which sets the shared
 * flag just before calling the helper.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ChipCommon.Helper;
using Commom.Helper;
using Common.Params;
using Nova.DMLayer.Object.CabinetConstruction;
using Nova.DMLayer.Object.ScanBoard;
using Xunit;

// One class: the tests share ConstValue.Instance, so they must not run in parallel.
public class Tests
{
    static ModuleInfo Module(int connectIndex, params int[] dataGroups) => new ModuleInfo
    {
        ModuleGroupInfoArr = dataGroups.Select(g => new ModuleGroupInfo { ConnectIndex = connectIndex, DataGroupInCabinet = g }).ToArray()
    };

    /// <summary>
    /// Calls UpdataHubMapping directly, not through Net40Helper.Run, so the result is ready when
    /// Map returns. An empty modules argument gives the card an empty module array.
    /// </summary>
    static ReceiverCard Map(bool irregular, bool isUpdate, params ModuleInfo[] modules)
    {
        ConstValue.Instance.IsIrRegularCabinet = irregular;
        var card = new ReceiverCard();
        card.ConstData.CabinetConstructionInfo.ModuleInfos = modules;
        new CabinetInfoHelper().UpdataHubMapping(3, ref card, isUpdate);
        return card;
    }

    [Fact]
    public async Task Run_RunsActionOnBackgroundThread()
    {
        bool background = false;
        int caller = Environment.CurrentManagedThreadId, threadId = caller;
        await Net40Helper.Run(() => { background = Thread.CurrentThread.IsBackground; threadId = Environment.CurrentManagedThreadId; });
        Assert.True(background);
        Assert.NotEqual(caller, threadId);
    }

    [Fact]
    public async Task Run_FaultsWithActionException()
    {
        var error = new InvalidOperationException();
        // Assert.Same proves that awaiting the task rethrows the very exception instance, not a
        // wrapper.
        Assert.Same(error, await Assert.ThrowsAsync<InvalidOperationException>(() => Net40Helper.Run(() => throw error)));
    }

    [Fact]
    public void UpdataHubMapping_FollowsConnector1ModulesInDataGroupOrder()
    {
        // Connector-1 modules sorted by data group (3-5, then 9-11) take the first slots with
        // address group+1, giving 4,5,6,10,11,12. The remaining addresses follow in ascending
        // order: 1,2,3,7,8,9,13. The connector-2 module's groups end up only among those remaining
        // addresses.
        var maps = Map(true, true, Module(1, 9, 10, 11), Module(2, 0, 1, 2), Module(1, 3, 4, 5)).VarData.HubMappingInfos;

        Assert.Equal(128, maps.Count);
        Assert.Equal(new[] { 4, 5, 6, 10, 11, 12, 1, 2, 3, 7, 8, 9, 13 }, maps.Take(13).Select(m => m.CurrentAddress));
        Assert.Equal(Enumerable.Range(1, 128), maps.Select(m => m.CurrentAddress).OrderBy(a => a));
        Assert.Equal(Enumerable.Range(1, 128), maps.Select(m => m.OriginalAddress));
        Assert.All(maps.Take(126), m => Assert.True(m.IsShowAddress));
        Assert.Equal(new[] { 1, 1, 1, 2 }, maps.Take(4).Select(m => m.JXIndex));
        // The first four entries fall on connectors 1,1,1,2, but the last three sit on 42, 43 and
        // 44, one entry each.
        Assert.Equal(new[] { 42, 43, 44 }, maps.Skip(125).Select(m => m.JXIndex));
        // Only the first 126 entries are shown, so the last two, on connectors 43 and 44, are
        // hidden.
        Assert.All(maps.Skip(126), m => Assert.False(m.IsShowAddress));
    }

    [Fact]
    public void UpdataHubMapping_RegularCabinetOrExistingModulesWithoutUpdate_LeavesMapping()
    {
        Assert.Null(Map(false, true).VarData.HubMappingInfos);
        // With isUpdate false and modules already present, the mapping is not rebuilt.
        Assert.Null(Map(true, false, Module(1, 0, 1, 2)).VarData.HubMappingInfos);
    }

    [Fact]
    public void UpdataHubMapping_UnknownDataGroup_IsSequential()
    {
        // A -1 data group on a connector-1 module makes the whole mapping sequential, with each
        // current address equal to its original one.
        var maps = Map(true, true, Module(1, 3, 4, 5), Module(1, -1, -1, -1)).VarData.HubMappingInfos;

        Assert.Equal(128, maps.Count);
        Assert.Equal(Enumerable.Range(1, 128), maps.Select(m => m.CurrentAddress));
        Assert.Equal(Enumerable.Range(1, 128), maps.Select(m => m.OriginalAddress));
        Assert.Equal(new[] { 42, 43, 44 }, maps.Skip(125).Select(m => m.JXIndex));
        Assert.Equal(126, maps.Count(m => m.IsShowAddress));
        Assert.All(maps.Skip(126), m => Assert.False(m.IsShowAddress));
    }
}
