// Stand-in for the game server the client connects to (ServerSetting.ServerIP/ServerPort from
// Servers.ini). It knows no game rules: it listens on 127.0.0.1, prints the type and size of each
// frame a client sends, and sends the frames it is given. A frame is what NetworkMgr writes: a
// ushort length of what follows, the ushort message type, then the body, little-endian.
//
//   dotnet run --project stubs/GameServer -- [port] [file]
//
// port: defaults to ServerPort in Assets/Servers.ini. file: hex lines, each one frame without
// its length (type then body, as on the wire: "2a 14 01 00 00 00" is type 0x142a with body
// 01 00 00 00), sent to each client when it connects. Lines typed on standard input are sent to
// every connected client. Blank lines and lines starting with # are skipped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

static class Program
{
	static readonly List<NetworkStream> s_Clients = new List<NetworkStream>();

	static int Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : PortFromServersIni();
		if (port <= 0)
		{
			Console.Error.WriteLine("usage: GameServer [port] [file]  (no port given and none found in Assets/Servers.ini)");
			return 1;
		}
		List<byte[]> fileFrames = args.Length > 1 ? ReadFrames(File.ReadAllLines(args[1])) : new List<byte[]>();

		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Console.WriteLine("listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);

		Thread input = new Thread(ReadStandardInput);
		input.IsBackground = true;
		input.Start();

		while (true)
		{
			TcpClient client = listener.AcceptTcpClient();
			client.NoDelay = true;
			Console.WriteLine("client " + client.Client.RemoteEndPoint + " connected");
			NetworkStream stream = client.GetStream();
			foreach (byte[] frame in fileFrames)
			{
				Send(stream, frame);
			}
			lock (s_Clients)
			{
				s_Clients.Add(stream);
			}
			Thread reader = new Thread(() => ReadClient(client, stream));
			reader.IsBackground = true;
			reader.Start();
		}
	}

	static void ReadClient(TcpClient client, NetworkStream stream)
	{
		EndPoint who = client.Client.RemoteEndPoint;
		byte[] head = new byte[2];
		try
		{
			while (ReadFull(stream, head))
			{
				byte[] frame = new byte[head[0] | (head[1] << 8)];
				if (!ReadFull(stream, frame))
				{
					break;
				}
				if (frame.Length < 2)
				{
					Console.WriteLine("recv frame of " + frame.Length + " bytes: no type");
					continue;
				}
				int type = frame[0] | (frame[1] << 8);
				Console.WriteLine(string.Format("recv type 0x{0:x4} ({0}) size {1}", type, frame.Length - 2));
			}
		}
		catch (IOException)
		{
		}
		lock (s_Clients)
		{
			s_Clients.Remove(stream);
		}
		client.Close();
		Console.WriteLine("client " + who + " closed");
	}

	static void ReadStandardInput()
	{
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			foreach (byte[] frame in ReadFrames(new[] { line }))
			{
				lock (s_Clients)
				{
					foreach (NetworkStream stream in s_Clients)
					{
						Send(stream, frame);
					}
				}
			}
		}
	}

	static void Send(NetworkStream stream, byte[] frame)
	{
		byte[] wire = new byte[2 + frame.Length];
		wire[0] = (byte)frame.Length;
		wire[1] = (byte)(frame.Length >> 8);
		Array.Copy(frame, 0, wire, 2, frame.Length);
		try
		{
			stream.Write(wire, 0, wire.Length);
			Console.WriteLine(string.Format("sent type 0x{0:x4} ({0}) size {1}", frame[0] | (frame[1] << 8), frame.Length - 2));
		}
		catch (IOException)
		{
		}
	}

	static List<byte[]> ReadFrames(IEnumerable<string> lines)
	{
		List<byte[]> frames = new List<byte[]>();
		foreach (string raw in lines)
		{
			string hex = Regex.Replace(raw, @"\s", "");
			if (hex.Length == 0 || raw.TrimStart().StartsWith("#"))
			{
				continue;
			}
			if (hex.Length % 2 != 0 || hex.Length < 4 || !Regex.IsMatch(hex, "^[0-9a-fA-F]+$"))
			{
				Console.Error.WriteLine("skipped, not a frame (hex type and body): " + raw);
				continue;
			}
			byte[] frame = new byte[hex.Length / 2];
			for (int i = 0; i < frame.Length; i++)
			{
				frame[i] = byte.Parse(hex.Substring(2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			}
			frames.Add(frame);
		}
		return frames;
	}

	static bool ReadFull(Stream stream, byte[] buffer)
	{
		int read = 0;
		while (read < buffer.Length)
		{
			int n = stream.Read(buffer, read, buffer.Length - read);
			if (n <= 0)
			{
				return false;
			}
			read += n;
		}
		return true;
	}

	// ServerPort under [Server] in Assets/Servers.ini, looked for from the working folder up.
	static int PortFromServersIni()
	{
		for (DirectoryInfo dir = new DirectoryInfo(Directory.GetCurrentDirectory()); dir != null; dir = dir.Parent)
		{
			string path = Path.Combine(dir.FullName, "Assets", "Servers.ini");
			if (!File.Exists(path))
			{
				continue;
			}
			bool inServer = false;
			foreach (string raw in File.ReadAllLines(path))
			{
				string line = raw.Trim();
				if (line.StartsWith("["))
				{
					inServer = string.Equals(line, "[Server]", StringComparison.OrdinalIgnoreCase);
				}
				else if (inServer && line.StartsWith("ServerPort", StringComparison.OrdinalIgnoreCase) && line.Contains("="))
				{
					return int.Parse(line.Substring(line.IndexOf('=') + 1).Trim(), CultureInfo.InvariantCulture);
				}
			}
		}
		return 0;
	}
}
