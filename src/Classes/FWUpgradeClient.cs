using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace OBDERENTool.Classes
{
    /// <summary>
    /// The firmware upgrade exchange with one miner, over TCP to Constants.SERVER_LISTEN_PORT.
    /// Every message is a frame: a 4-byte length in network order, then at most DATA_MAX_LEN
    /// bytes. Requests are JSON objects keyed by the NODE_* names, each answered with Status OK,
    /// or ERROR and a Message.
    /// </summary>
    public static class FWUpgradeClient
    {
        static void logAndOutput(string message)
        {
            InterfaceComm.logAndOutput(message);
        }

        /// <summary>
        /// Sends the file in pieces of DATA_MAX_LEN, then asks the miner to upgrade, waiting up to
        /// upgradeTimeout seconds for that answer. Any ERROR, time-out or lost connection is false.
        /// </summary>
        public static bool Upgrade(string ip, string filePath, uint upgradeTimeout)
        {
            byte[] file = File.ReadAllBytes(filePath);
            string md5;
            using (MD5 hash = MD5.Create())
            {
                md5 = BitConverter.ToString(hash.ComputeHash(file)).Replace("-", "").ToLowerInvariant();
            }
            string fileName = Path.GetFileName(filePath);
            if (fileName.Length > Constants.NAME_LEN)
            {
                fileName = fileName.Substring(0, Constants.NAME_LEN);
            }

            using (TcpClient client = connect(ip))
            {
                if (client == null)
                {
                    logAndOutput("FWUpgrade connect failed:" + ip);
                    return false;
                }
                NetworkStream stream = client.GetStream();
                stream.ReadTimeout = Constants.CONNECT_TIME_OUT * 1000;
                JObject start = new JObject();
                start[Constants.NODE_METHOD] = Constants.NODE_UPGRADE_START;
                start[Constants.NODE_FILE_NAME] = fileName;
                start[Constants.NODE_FILE_SIZE] = file.Length;
                start[Constants.NODE_MD5] = md5;
                if (!request(ip, stream, start, null, 0, 0))
                {
                    return false;
                }

                for (int offset = 0; offset < file.Length; offset += Constants.DATA_MAX_LEN)
                {
                    int length = Math.Min(Constants.DATA_MAX_LEN, file.Length - offset);
                    JObject send = new JObject();
                    send[Constants.NODE_METHOD] = Constants.NODE_UPGRADE_SEND;
                    send[Constants.NODE_UPGRADE_OFFSET] = offset;
                    send[Constants.NODE_SENDLEN] = length;
                    if (!request(ip, stream, send, file, offset, length))
                    {
                        return false;
                    }
                }

                stream.ReadTimeout = (int)upgradeTimeout * 1000;
                JObject upgrading = new JObject();
                upgrading[Constants.NODE_METHOD] = Constants.NODE_UPGRADING;
                return request(ip, stream, upgrading, null, 0, 0);
            }
        }

        /// <summary>
        /// Up to CONNECT_EXCEPT_MAX tries of CONNECT_TIME_OUT seconds each; null when all fail.
        /// </summary>
        static TcpClient connect(string ip)
        {
            for (int i = 0; i < Constants.CONNECT_EXCEPT_MAX; i++)
            {
                TcpClient client = new TcpClient();
                try
                {
                    if (client.ConnectAsync(IPAddress.Parse(ip), Constants.SERVER_LISTEN_PORT).Wait(Constants.CONNECT_TIME_OUT * 1000))
                    {
                        return client;
                    }
                }
                catch (Exception ex)
                {
                    logAndOutput("FWUpgrade connect " + ip + " try " + i + ": " + ex.Message);
                }
                client.Close();
            }
            return null;
        }

        /// <summary>
        /// Sends the request, then the data frame when there is one, and reads the answer.
        /// </summary>
        static bool request(string ip, NetworkStream stream, JObject message, byte[] data, int offset, int length)
        {
            try
            {
                writeFrame(stream, Encoding.UTF8.GetBytes(message.ToString(Formatting.None)), 0, -1);
                if (data != null)
                {
                    writeFrame(stream, data, offset, length);
                }
            }
            catch (Exception ex)
            {
                logAndOutput("FWUpgrade send " + ip + ": " + ex.Message);
                return false;
            }

            byte[] buffer = new byte[Constants.RECIEVE_BUFFER_LEN];
            int received;
            ConnectState state = readFrame(stream, buffer, out received);
            if (state != ConnectState.ReadSuccess)
            {
                logAndOutput("FWUpgrade " + message[Constants.NODE_METHOD] + " " + ip + ": " + state);
                return false;
            }
            try
            {
                JObject answer = JObject.Parse(Encoding.UTF8.GetString(buffer, 4, received));
                if ((string)answer[Constants.NODE_STATUS] == Constants.NODE_STATUS_OK)
                {
                    return true;
                }
                logAndOutput("FWUpgrade " + message[Constants.NODE_METHOD] + " " + ip + ": " + answer[Constants.NODE_MESSAGE]);
            }
            catch (Exception ex)
            {
                logAndOutput("FWUpgrade answer " + ip + ": " + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Writes one frame; a length of -1 takes the whole array.
        /// </summary>
        public static void writeFrame(Stream stream, byte[] data, int offset, int length)
        {
            if (length < 0)
            {
                length = data.Length;
            }
            byte[] header = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(length));
            stream.Write(header, 0, 4);
            stream.Write(data, offset, length);
            stream.Flush();
        }

        /// <summary>
        /// Reads one frame into buffer: the length at 0, the body from 4, so the buffer needs
        /// RECIEVE_BUFFER_LEN bytes.
        /// </summary>
        public static ConnectState readFrame(Stream stream, byte[] buffer, out int length)
        {
            length = 0;
            try
            {
                if (!readFull(stream, buffer, 0, 4))
                {
                    return ConnectState.Disconnected;
                }
                length = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(buffer, 0));
                if (length <= 0)
                {
                    return ConnectState.ReadNothing;
                }
                if (length > Constants.DATA_MAX_LEN)
                {
                    return ConnectState.Unknown;
                }
                return readFull(stream, buffer, 4, length) ? ConnectState.ReadSuccess : ConnectState.Disconnected;
            }
            catch (IOException)
            {
                return ConnectState.Timeout;
            }
        }

        static bool readFull(Stream stream, byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int n = stream.Read(buffer, offset, count);
                if (n <= 0)
                {
                    return false;
                }
                offset += n;
                count -= n;
            }
            return true;
        }
    }
}
