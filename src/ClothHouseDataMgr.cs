using System.Collections.Generic;

/// <summary>
/// The cloth house rows as the quest window reads them: those of the table's manager,
/// ClothHouseStaticDataMgr.
/// </summary>
public static class ClothHouseDataMgr
{
    // No table file of the client holds the cloth house rows, so nothing loads this manager and the list stays null.
    private static ClothHouseStaticDataMgr s_ClothHouseStaticDataMgr = new ClothHouseStaticDataMgr();

    public static List<ClothHouseInfo> ClothHouseList
    {
        get { return s_ClothHouseStaticDataMgr.ClothHouseList; }
    }
}
