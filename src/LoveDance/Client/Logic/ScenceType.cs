/*
 * Scene kinds as byte codes counted from None = 0, so the list ends with ChildCG at 10.
 */
namespace LoveDance.Client.Logic
{
    public enum ScenceType : byte
    {
        None = 0,
        CeremonyOut_Scene,
        CeremonyIn_Scene,
        Fairy_Scene,
        StarShow_Scene,
        CatWalkPK,
        Room_Scene,
        Novice,
        LWStarHall,//明星大厅
        LWStarPKScene,
        ChildCG,
    }
}
