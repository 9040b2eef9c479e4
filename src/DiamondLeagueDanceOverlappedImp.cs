/*
 * Specializes the overlapped network base for dance ranking items and DG_RANK data.
 */
using DG_RANK = LoveDance.Client.Network.DiamondLeague.DiamondLeagueDanceRank;

public class DiamondLeagueDanceOverlappedImp : UIOverlappedNetImp<DiamondLeagueDanceItem, DG_RANK>
{

}
