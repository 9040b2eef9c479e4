using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Setting;
using LoveDance.Client.Logic;
using LoveDance.Client.Network;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void TheStartConnectsToThePickedServerCreatesTheMainPlayerAndOpensTheWorld()
	{
		EngineLoop.Reset();
		NetworkMgr.Close();
		// The copied config is deleted first, so the later existence check shows this start wrote
		// it rather than an earlier run.
		string copied = CommonValue.ClientVerDir + CommonDef.SD_ASSETBUNDLE_CONFIGS_VERSION;
		if (File.Exists(copied))
		{
			File.Delete(copied);
		}
		TcpListener server = new TcpListener(IPAddress.Loopback, 7750);
		server.Start();
		try
		{
			GameObject scene = new GameObject("GameStart");
			scene.AddComponent<GameStart>();
			// At most 600 frames with a 2 ms sleep each, so at least 1.2 s of sleeping; the loop
			// stops as soon as the world window shows.
			for (int i = 0; i < 600 && !UIMgr.IsUIShowing(UIFlag.ui_world); i++)
			{
				EngineLoop.RunFrame();
				Thread.Sleep(2);
			}

			Assert.True(UIMgr.IsUIShowing(UIFlag.ui_world));
			Assert.True(File.Exists(copied));      // the config check took the bundled version
			Assert.True(server.Pending());
			Assert.True(NetworkMgr.IsConnected);
			Assert.NotNull(CommonLogicData.MainPlayer);
			Assert.Equal(1, PlayerSetting.LastServerID);
		}
		finally
		{
			NetworkMgr.Close();
			server.Stop();
			EngineLoop.Reset();
		}
	}
}
