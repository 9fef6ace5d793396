/*
 * Builds a receiver card's 128-entry hub mapping, only for irregular cabinets. UpdataHubMapping
 * replaces VarData.HubMappingInfos with one entry per original address 1 to 128. Shown entries
 * come in whole groups of moduleDataGroupCount, each group under one JX index, and the leftover
 * addresses become hidden entries with a JX index each. When the module group info is usable,
 * current addresses follow the cabinet's data groups. Otherwise each current address equals its
 * original address.
 */
using System.Collections.Generic;
using System.Linq;
using Nova.DMLayer.Object.CabinetConstruction;
using Nova.DMLayer.Object.ScanBoard;

namespace Commom.Helper
{
    public class CabinetInfoHelper
    {
        public void UpdataHubMapping(int moduleDataGroupCount,ref ReceiverCard card, bool isUpdate = false)
        {
            if (!Common.Params.ConstValue.Instance.IsIrRegularCabinet)
                return;
            // An existing module layout is kept unless isUpdate forces a rebuild; a null or empty
            // ModuleInfos always falls through to the rebuild.
            if (card.ConstData.CabinetConstructionInfo.ModuleInfos != null && card.ConstData.CabinetConstructionInfo.ModuleInfos.Length > 0 && !isUpdate)
                return;
            card.VarData.HubMappingInfos = new List<HubMappingInfo>();
            List<int> alreadExistAddress = new List<int>();
            List<int> totalAddress=new List<int>();
            // Pool of the one-based addresses 1 to 128; addresses not yet used are drawn from it
            // in ascending order.
            for (var i = 1; i < 129; i++)
            {
                totalAddress.Add(i);
            }
            int mapIndex = 0;
            // A DataGroupInCabinet of -1 in any module's first group sends control to the identity
            // mapping below. An empty ModuleInfos array enters here, and every address then comes
            // from the pool.
            if(card.ConstData.CabinetConstructionInfo.ModuleInfos != null && !card.ConstData.CabinetConstructionInfo.ModuleInfos.Any(r=>r.ModuleGroupInfoArr[0].DataGroupInCabinet==-1))
            { 
                // Keeps only modules with ConnectIndex 1, sorted by data group, so infos[i]
                // supplies the addresses for JX index i + 1.
                List<ModuleInfo> infos = card.ConstData.CabinetConstructionInfo.ModuleInfos.Where(k => k.ModuleGroupInfoArr[0].ConnectIndex == 1).OrderBy(r => r.ModuleGroupInfoArr[0].DataGroupInCabinet).ToList();
                // Integer division drops a partial group: with moduleDataGroupCount 3 there are 42
                // JX indexes and 126 shown entries. A count of 0 throws DivideByZeroException.
                for (var i = 0; i < 128 / moduleDataGroupCount; i++)
                {
                    for (var j = 0; j < moduleDataGroupCount; j++)
                    {
                        HubMappingInfo info = new HubMappingInfo();
                        info.JXIndex = i + 1;
                        info.OriginalAddress = mapIndex + 1;
                        // Data groups are zero-based, so +1 makes them one-based, and each module
                        // needs at least moduleDataGroupCount group entries. Past the last module,
                        // the lowest unused address is taken.
                        info.CurrentAddress = infos.Count > i ? infos[i].ModuleGroupInfoArr[j].DataGroupInCabinet + 1 : totalAddress.Except(alreadExistAddress).ToList()[0];
                        info.IsShowAddress = true;
                        card.VarData.HubMappingInfos.Add(info);
                        alreadExistAddress.Add(info.CurrentAddress);
                        mapIndex++;
                    }
                }

                // In the same example, 2 hidden entries remain, and they take the unused addresses
                // in ascending order.
                int remainCount = 128 - mapIndex;
                List<int> remainAddress =  totalAddress.Except(alreadExistAddress).ToList();
                for (var i = 0; i < remainCount; i++)
                {
                    HubMappingInfo info = new HubMappingInfo();
                    // Max + 1 gives each hidden entry its own JX index, here 43 and then 44.
                    info.JXIndex = card.VarData.HubMappingInfos.Max(r => r.JXIndex) + 1;
                    info.OriginalAddress = mapIndex + i + 1;
                    info.CurrentAddress = remainAddress[i];
                    info.IsShowAddress = false;
                    card.VarData.HubMappingInfos.Add(info);
                }

            }
            else
            {
                // Identity mapping, with the same grouping and the same hidden tail as the branch
                // above.
                for (var i = 0; i < 128 / moduleDataGroupCount; i++)
                {
                    for (var j = 0; j < moduleDataGroupCount; j++)
                    {
                        HubMappingInfo info = new HubMappingInfo();
                        info.JXIndex = i + 1;
                        info.OriginalAddress = mapIndex + 1;
                        info.CurrentAddress = mapIndex+1;
                        info.IsShowAddress = true;
                        card.VarData.HubMappingInfos.Add(info);
                        alreadExistAddress.Add(info.CurrentAddress);
                        mapIndex++;
                    }
                }

                int remainCount = 128 - mapIndex;
                for (var i = 0; i < remainCount; i++)
                {
                    HubMappingInfo info = new HubMappingInfo();
                    info.JXIndex = card.VarData.HubMappingInfos.Max(r => r.JXIndex) + 1;
                    info.OriginalAddress = mapIndex + i + 1;
                    info.CurrentAddress = mapIndex + i + 1;
                    info.IsShowAddress = false;
                    card.VarData.HubMappingInfos.Add(info);
                }
            }
        }

    }
}
