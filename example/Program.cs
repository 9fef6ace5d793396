/*
 * Builds a receiver card for an irregular cabinet with two connector-1 modules. It computes the
 * card's hub mapping on a background task, then prints each entry's connector, its original and
 * current addresses, and whether it is shown.
 */
using System;
using ChipCommon.Helper;
using Commom.Helper;
using Common.Params;
using Nova.DMLayer.Object.CabinetConstruction;
using Nova.DMLayer.Object.ScanBoard;

ConstValue.Instance.IsIrRegularCabinet = true;
var card = new ReceiverCard();
// Two modules on connector 1, given out of data-group order; three data groups each.
card.ConstData.CabinetConstructionInfo.ModuleInfos = new[] { Module(6), Module(0) };

// Wait blocks until the mapping finishes, so the loop reads a filled list. Going by the tests,
// data groups 0-2 and then 6-8 lead with addresses 1,2,3,7,8,9.
Net40Helper.Run(() => new CabinetInfoHelper().UpdataHubMapping(3, ref card, true)).Wait();

foreach (var info in card.VarData.HubMappingInfos)
    Console.WriteLine($"connector {info.JXIndex}: original {info.OriginalAddress}, current {info.CurrentAddress}, {(info.IsShowAddress ? "shown" : "hidden")}");

static ModuleInfo Module(int firstDataGroup) => new ModuleInfo
{
    ModuleGroupInfoArr = new[]
    {
        new ModuleGroupInfo { ConnectIndex = 1, DataGroupInCabinet = firstDataGroup },
        new ModuleGroupInfo { ConnectIndex = 1, DataGroupInCabinet = firstDataGroup + 1 },
        new ModuleGroupInfo { ConnectIndex = 1, DataGroupInCabinet = firstDataGroup + 2 },
    }
};
