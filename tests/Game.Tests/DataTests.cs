using System;
using System.IO;
using System.Reflection;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Setting;
using Xunit;

public class DataTests
{
    static string NewTempDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "DataTests_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir + "/";
    }

    static string LoadCapturingErrors(string dataDir)
    {
        TextWriter oldError = Console.Error;
        StringWriter errors = new StringWriter();
        Console.SetError(errors);
        try
        {
            StaticData.LoadStaticData(dataDir);
        }
        finally
        {
            Console.SetError(oldError);
        }
        return errors.ToString();
    }

    [Fact]
    public void ShippedTablesGiveTheirRowsToTheLookups()
    {
        string errors = LoadCapturingErrors(StaticData.DataDir);

        Assert.Equal(string.Empty, errors);
        Assert.Equal("White Shirt", StaticData.ItemDataMgr.GetByID(10002).m_strName);
        Assert.True(ItemDataMgr.GetByID(10002).IsCloth());
        Assert.True(ItemDataMgr.GetByID(40001).IsVehicle());
        Assert.Equal("M Coin", ItemDataMgr.GetByNumType(LoveDance.Client.Common.ItemNumerical_Type.MCoin).m_strName);
        Assert.Null(ItemDataMgr.GetByID(99999));
        Assert.Equal("Rising Star", StaticData.TitleDataMgr.GetTitleInfoByID(102).m_strName);
        Assert.Equal("Red Scooter", StaticData.VehicleMgr.GetVehicleInfoByItemType(40001).m_strVehicleName);
        Assert.Equal(5u, StaticData.StarLevelMgr.GetMaxStarLevel(1));
        Assert.Equal(30003u, StaticData.StarLevelMgr.StarUpConsumeItemId);
        Assert.Null(StaticData.TitleDataMgr.GetTitleInfoByID(999));
    }

    [Fact]
    public void MissingOrShortTablesTakeTheErrorPathAndKeepTheWholeRows()
    {
        string dir = NewTempDir();
        byte[] titles = File.ReadAllBytes(StaticData.DataDir + "xq_title.dat");
        // Cut inside the second title row: the first row stays whole.
        File.WriteAllBytes(dir + "xq_title.dat", SubArray(titles, titles.Length - 40));
        try
        {
            string errors = LoadCapturingErrors(dir);

            Assert.Contains("xq_title.dat load data failed", errors);
            Assert.Contains("xq_vehicle.dat not found", errors);
            Assert.Contains("xq_vehicle.dat load data failed", errors);
            Assert.Equal("Dance Rookie", StaticData.TitleDataMgr.GetTitleInfoByID(101).m_strName);
            Assert.Null(StaticData.TitleDataMgr.GetTitleInfoByID(102));
        }
        finally
        {
            LoadCapturingErrors(StaticData.DataDir);
            Directory.Delete(dir, true);
        }
    }

    static byte[] SubArray(byte[] bytes, int length)
    {
        byte[] part = new byte[length];
        Array.Copy(bytes, part, length);
        return part;
    }

    [Fact]
    public void SettingsComeFromTheirIniFilesAndAWrittenSettingIsReadBackAfterAReload()
    {
        typeof(ServerSetting).GetField("s_ServerSetting", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        ServerSetting.InitServerSetting(UnityEngine.Application.dataPath + "/");
        Assert.Equal("127.0.0.1", ServerSetting.ServerIP);
        Assert.Equal(7750, ServerSetting.ServerPort);

        FieldInfo instance = typeof(PlayerSetting).GetField("s_PlayerSetting", BindingFlags.NonPublic | BindingFlags.Static);
        FieldInfo confDir = typeof(PlayerSetting).GetField("s_ConfDir", BindingFlags.NonPublic | BindingFlags.Static);
        object oldConfDir = confDir.GetValue(null);
        string dir = NewTempDir();
        try
        {
            instance.SetValue(null, null);
            PlayerSetting.InitPlayerSetting(dir);
            Assert.True(PlayerSetting.RemeberPwd);

            PlayerSetting.RemeberPwd = false;
            instance.SetValue(null, null);

            Assert.False(PlayerSetting.RemeberPwd);
            Assert.Contains("RemeberPwd=0", File.ReadAllText(dir + "PlayerSetting.ini"));
        }
        finally
        {
            instance.SetValue(null, null);
            confDir.SetValue(null, oldConfDir);
            Directory.Delete(dir, true);
        }
    }
}
