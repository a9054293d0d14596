// Stand-in for the laser distance module (no device here): answers LDMModbus's Modbus RTU frames
// and ASCII lines on a serial device path, written from what Form1 sends and reads back.
// Usage: mono LdmDevice.exe PATH ADDRESS DISTANCE (distance in 1/10000 m)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace LdmDevice
{
    static class Program
    {
        static byte address;
        static int range = 40;
        static int savedRange = 40;
        // Registers as they start up; a save (register 24, or "s<addr>s") keeps the live ones
        // here, and "reset" reloads them.
        static Dictionary<int, int> saved = new Dictionary<int, int>
        {
            { 0, 0 }, { 1, 0 }, { 4, 115200 }, { 5, 12 }, { 6, 105 }, { 7, 2 }, { 8, 253 },
            { 9, 20261213 }, { 10, 2 }, { 11, 1000 }, { 12, 600000 }, { 13, 10000 }, { 14, 12000 },
            { 15, 20000 }, { 16, 22000 }, { 17, 1 }, { 20, 0 }, { 21, 250 }, { 22, 300 },
            { 23, 400 }, { 24, 1 }, { 30, 1500 }, { 31, 2 }, { 40, 400000 }, { 41, 500 },
            { 42, 8 }, { 45, 999 },
        };
        static Dictionary<int, int> regs;
        static Stream port;

        static void Main(string[] args)
        {
            address = byte.Parse(args[1]);
            saved[3] = address;
            saved[2] = int.Parse(args[2]);
            regs = new Dictionary<int, int>(saved);
            port = new FileStream(args[0], FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            var buf = new List<byte>();
            var chunk = new byte[256];
            int n;
            while ((n = port.Read(chunk, 0, chunk.Length)) > 0)
            {
                buf.AddRange(chunk.Take(n));
                while (Handle(buf)) { }
            }
        }

        // Takes one ASCII line or Modbus frame off the front of buf; false when it needs more bytes.
        static bool Handle(List<byte> buf)
        {
            int end = Enumerable.Range(0, Math.Max(0, buf.Count - 1)).Where(i => buf[i] == '\r' && buf[i + 1] == '\n').DefaultIfEmpty(-1).First();
            bool text = buf.Count > 0 && buf[0] >= 0x20 && buf[0] < 0x7f;
            if (text && end > 0 && buf.Take(end).All(b => b >= 0x20 && b < 0x7f))
            {
                Ascii(Encoding.ASCII.GetString(buf.ToArray(), 0, end));
                buf.RemoveRange(0, end + 2);
                return true;
            }
            foreach (int len in new[] { 8, 10 })
            {
                if (buf.Count >= len && Crc(buf.ToArray(), len - 2) == buf[len - 2] + buf[len - 1] * 256)
                {
                    Modbus(buf.Take(len).ToArray());
                    buf.RemoveRange(0, len);
                    return true;
                }
            }
            // A frame whose CRC fails is dropped a byte at a time.
            if (buf.Count >= (text ? 64 : 10))
            {
                buf.RemoveAt(0);
                return true;
            }
            return false;
        }

        /// <summary>
        /// This stub replies to address 0 under its own address and stays silent on any frame that
        /// is not an 8-byte read or a write. A Modbus RTU server as the standard describes sends no
        /// reply to address 0 and answers an unsupported function with an exception frame.
        /// </summary>
        static void Modbus(byte[] f)
        {
            if (f[0] != address && f[0] != 0)
                return;
            int reg = f[2] * 256 + f[3];
            var reply = new List<byte> { address, f[1] };
            if (f[1] == 3 && f.Length == 8)
            {
                int words = f[4] * 256 + f[5];
                reply.Add((byte)(2 * words));
                int[] values = reg == 25 ? new[] { regs[2], regs[30], regs[8] } : new[] { Get(reg) };
                foreach (int v in values)
                    for (int i = values.Length == 1 ? 2 * words - 1 : 3; i >= 0; i--)
                        reply.Add((byte)(i < 4 ? v >> (8 * i) : 0));
            }
            else if (f[1] == 6)
            {
                regs[reg] = f.Length == 8 ? (short)(f[4] * 256 + f[5]) : f[4] << 24 | f[5] << 16 | f[6] << 8 | f[7];
                if (reg == 3)
                    address = (byte)regs[3];
                if (reg == 24)
                    Save();
                reply[0] = address;
                reply.AddRange(f.Skip(2).Take(f.Length - 4));
            }
            else
                return;
            ushort crc = Crc(reply.ToArray(), reply.Count);
            reply.Add((byte)crc);
            reply.Add((byte)(crc >> 8));
            Send(reply.ToArray());
        }

        static int Get(int reg)
        {
            int v;
            return regs.TryGetValue(reg, out v) ? v : 0;
        }

        static void Save()
        {
            saved = new Dictionary<int, int>(regs);
            savedRange = range;
        }

        static void Ascii(string line)
        {
            Match m = Regex.Match(line, @"^s(\d+)(rf\+(\d+)|rf|s|taf)$");
            string answer;
            if (line == "reset")
            {
                regs = new Dictionary<int, int>(saved);
                address = (byte)regs[3];
                range = savedRange;
                answer = "LDM start, addr=" + address + ", baud=" + (regs[4] & 0xFFFFFF);
            }
            else if (!m.Success)
                answer = "error: unknown command " + line;
            else if (int.Parse(m.Groups[1].Value) != address && m.Groups[1].Value != "0")
                return;
            else if (m.Groups[2].Value == "rf")
                answer = "rf=" + range;
            else if (m.Groups[3].Success)
            {
                range = int.Parse(m.Groups[3].Value);
                answer = "rf+" + range + " ok";
            }
            else if (m.Groups[2].Value == "s")
            {
                Save();
                answer = "save ok";
            }
            else
                answer = "taf: temp=" + regs[8] / 10.0 + " signal=" + regs[30] + " offset=" + regs[5] + " filter=" + regs[42];
            Send(Encoding.ASCII.GetBytes(answer + "\r\n"));
        }

        static void Send(byte[] data)
        {
            port.Write(data, 0, data.Length);
            port.Flush();
        }

        // The Modbus RTU CRC-16 of Form1.CRC16: start 0xFFFF, reflected polynomial 0xA001.
        static ushort Crc(byte[] data, int len)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                crc ^= data[i];
                for (int j = 0; j < 8; j++)
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            return crc;
        }
    }
}
