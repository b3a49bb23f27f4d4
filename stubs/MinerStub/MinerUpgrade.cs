// Stand-in for a mining machine (a device), used so that the tool runs and is tested on one machine.
// Firmware upgrade service on TCP 9588, one upgrade session per connection. Every message is a
// 4-byte big-endian length and then that many bytes; requests are JSON objects with a "Method" key.

using System;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MinerStub
{
    public partial class MinerMachine
    {
        /// <summary>
        /// Runs one upgrade session per connection over length-prefixed JSON frames and records
        /// each request. UpgradeStart keeps the name, size and MD5 and opens a temporary file. A
        /// valid UpgradeSend writes the frame that follows it at the given offset. Upgrading hashes
        /// the whole file and replies OK only when both size and MD5 match, in which case it also
        /// sets FilesystemVersion to the file name without extension; it then ends the session. The
        /// temporary file is deleted when the session ends.
        /// </summary>
        private void HandleUpgrade(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            string fileName = null, md5 = null, tempPath = null;
            long fileSize = -1;
            FileStream file = null;
            try
            {
                for (byte[] frame = ReadFrame(stream); frame != null; frame = ReadFrame(stream))
                {
                    JObject request;
                    try
                    {
                        request = JObject.Parse(Encoding.UTF8.GetString(frame));
                    }
                    catch (Exception)
                    {
                        request = new JObject();   // not JSON: answered as an invalid request
                    }
                    string method = (string)request["Method"] ?? "(invalid)";
                    Record("UPGRADE " + method, request.ToString(Formatting.None));

                    if (method == "UpgradeStart")
                    {
                        fileName = (string)request["FileName"] ?? "";
                        fileSize = (long?)request["FileSize"] ?? -1;
                        md5 = (string)request["MD5"] ?? "";
                        try
                        {
                            file?.Dispose();
                            tempPath = tempPath ?? Path.GetTempFileName();
                            file = new FileStream(tempPath, FileMode.Create, FileAccess.ReadWrite);
                            WriteReply(stream, "OK", null);
                        }
                        catch (Exception)
                        {
                            file = null;
                            WriteReply(stream, "ERROR", "Open file failed");
                        }
                    }
                    else if (method == "UpgradeSend")
                    {
                        long offset = (long?)request["UpgradeOffset"] ?? -1;
                        byte[] data = ReadFrame(stream);   // the next frame holds the file bytes
                        if (data == null)
                            return;
                        if (file == null || offset < 0 || data.Length != ((int?)request["SendLen"] ?? -1))
                        {
                            WriteReply(stream, "ERROR", "invalid request");
                            continue;
                        }
                        file.Seek(offset, SeekOrigin.Begin);
                        file.Write(data, 0, data.Length);
                        WriteReply(stream, "OK", null);
                    }
                    else if (method == "Upgrading" && file != null)
                    {
                        file.Position = 0;
                        string hash;
                        using (MD5 hasher = MD5.Create())
                            hash = BitConverter.ToString(hasher.ComputeHash(file)).Replace("-", "");
                        bool match = file.Length == fileSize && hash.Equals(md5, StringComparison.OrdinalIgnoreCase);
                        if (match)
                        {
                            lock (Sync)
                                FilesystemVersion = Path.GetFileNameWithoutExtension(fileName);
                        }
                        WriteReply(stream, match ? "OK" : "ERROR", match ? null : "MD5 or size mismatch");
                        return;   // the session ends here
                    }
                    else
                    {
                        WriteReply(stream, "ERROR", "invalid request");
                    }
                }
            }
            finally
            {
                file?.Dispose();
                if (tempPath != null)
                    File.Delete(tempPath);
            }
        }

        // Reads one length-prefixed frame; null if the connection ends or the length is over 1 MiB.
        private static byte[] ReadFrame(Stream stream)
        {
            byte[] prefix = ReadExact(stream, 4);
            if (prefix == null)
                return null;
            uint length = (uint)(prefix[0] << 24 | prefix[1] << 16 | prefix[2] << 8 | prefix[3]);
            return length > 1048576 ? null : ReadExact(stream, (int)length);
        }

        private static void WriteReply(Stream stream, string status, string message)
        {
            object reply = message == null ? (object)new { Status = status } : new { Status = status, Message = message };
            byte[] data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply));
            byte[] frame = new byte[4 + data.Length];
            frame[0] = (byte)(data.Length >> 24);
            frame[1] = (byte)(data.Length >> 16);
            frame[2] = (byte)(data.Length >> 8);
            frame[3] = (byte)data.Length;
            Array.Copy(data, 0, frame, 4, data.Length);
            Send(stream, frame);
        }
    }
}
