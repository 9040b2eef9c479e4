using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using LoveDance.Client.Logic.Loading;

namespace LoveDance.Client.Network
{
    /// <summary>
    /// The connection to the game server. A frame on the wire is a ushort length (of what follows),
    /// the ushort message type, then the message body; numbers little-endian as in the buffers.
    /// Frames are read on a background thread and queued; the component's Update turns them into
    /// messages on the engine frame and hands them to the enabled observers.
    /// </summary>
    public class NetworkMgr : MonoBehaviour
    {
        public static bool IsConnected
        {
            get { return s_Client != null; }
        }

        public static bool Connect(string ip, int port)
        {
            Close();

            TcpClient client = new TcpClient();
            try
            {
                client.Connect(ip, port);
            }
            catch (SocketException e)
            {
                client.Close();
                Debug.LogError("NetworkMgr: cannot connect to " + ip + ":" + port + ": " + e.Message);
                return false;
            }

            client.NoDelay = true;
            s_Client = client;
            s_Stream = client.GetStream();
            Thread reader = new Thread(ReadFrames);
            reader.IsBackground = true;
            reader.Start(client);
            return true;
        }

        public static void Close()
        {
            lock (s_Received)
            {
                if (s_Client != null)
                {
                    s_Client.Close();
                    s_Client = null;
                    s_Stream = null;
                }
                s_Received.Clear();
            }
        }

        /// <summary>
        /// Encodes the message and sends it as one frame. Without a connection the message is
        /// dropped and the loss reported.
        /// </summary>
        public static void SendMsg(GameMsgBase msg)
        {
            NetWriteBuffer body = new NetWriteBuffer();
            if (!msg.encodeMessage(body))
            {
                Debug.LogError("NetworkMgr: " + msg.getMsgType() + " failed to encode");
                return;
            }

            byte[] frame = MakeFrame((ushort)msg.getMsgType(), body.ToArray());
            if (s_Stream == null)
            {
                Debug.LogError("NetworkMgr: not connected, " + msg.getMsgType() + " not sent");
                return;
            }

            try
            {
                s_Stream.Write(frame, 0, frame.Length);
            }
            catch (Exception e)
            {
                OnConnectionLost(e.Message);
            }
        }

        private static byte[] MakeFrame(ushort msgType, byte[] body)
        {
            int length = 2 + body.Length;
            byte[] frame = new byte[2 + length];
            frame[0] = (byte)length;
            frame[1] = (byte)(length >> 8);
            frame[2] = (byte)msgType;
            frame[3] = (byte)(msgType >> 8);
            Array.Copy(body, 0, frame, 4, body.Length);
            return frame;
        }

        /// <summary>
        /// Handles one received frame (type and body, without the length): decodes it through
        /// GameMsgFactory and hands it out. A frame too short for its type or its body, or of a
        /// type nothing decodes, is reported and dropped.
        /// </summary>
        public static void OnReceiveFrame(byte[] frame)
        {
            if (frame.Length < 2)
            {
                Debug.LogError("NetworkMgr: frame of " + frame.Length + " bytes has no message type");
                return;
            }

            GameMsgType msgType = (GameMsgType)(frame[0] | (frame[1] << 8));
            GameMsgBase msg = GameMsgFactory.CreateMsg(msgType);
            if (msg == null)
            {
                Debug.LogError("NetworkMgr: unknown message type " + (ushort)msgType);
                return;
            }

            if (!msg.decodeMessage(new NetReadBuffer(frame, 2, frame.Length - 2)))
            {
                Debug.LogError("NetworkMgr: " + msgType + " failed to decode from " + (frame.Length - 2) + " bytes");
                return;
            }

            MsgWaitMgr.OnMsgReceived(msgType);
            NetMsgObserver.DispatchMsg(msg);
        }

        /// <summary>
        /// One engine frame: every frame received since the last one, in order, then the wait's
        /// time-out.
        /// </summary>
        void Update()
        {
            while (true)
            {
                byte[] frame = null;
                bool lost = false;
                lock (s_Received)
                {
                    if (s_Received.Count == 0)
                    {
                        break;
                    }
                    frame = s_Received.Dequeue();
                    lost = frame == null;
                }

                if (lost)
                {
                    OnConnectionLost("closed by the server");
                    break;
                }
                OnReceiveFrame(frame);
            }

            MsgWaitMgr.Update();
        }

        private static void OnConnectionLost(string reason)
        {
            if (s_Client != null)
            {
                Debug.LogError("NetworkMgr: connection lost: " + reason);
                Close();
            }
        }

        /// <summary>
        /// Runs on the reader thread: queues each whole frame, and a null when the connection ends.
        /// </summary>
        private static void ReadFrames(object state)
        {
            TcpClient client = (TcpClient)state;
            try
            {
                Stream stream = client.GetStream();
                byte[] head = new byte[2];
                while (ReadFull(stream, head))
                {
                    byte[] frame = new byte[head[0] | (head[1] << 8)];
                    if (!ReadFull(stream, frame))
                    {
                        break;
                    }
                    lock (s_Received)
                    {
                        if (client != s_Client)
                        {
                            return;
                        }
                        s_Received.Enqueue(frame);
                    }
                }
            }
            catch (Exception)
            {
            }

            lock (s_Received)
            {
                if (client == s_Client)
                {
                    s_Received.Enqueue(null);
                }
            }
        }

        private static bool ReadFull(Stream stream, byte[] buffer)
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

        private static TcpClient s_Client;

        private static NetworkStream s_Stream;

        private static Queue<byte[]> s_Received = new Queue<byte[]>();
    }
}
