/*
 * Builds and parses a text framing of commands in which every byte travels as two hex characters,
 * and reads such frames from HPSocket pull-model servers, agents and clients. GetCommandString and
 * GetCommandByte turn a Command's code and content into "code-content" UTF-8 hex, which
 * GetCommandText wraps in a "4041" prefix, a length field, padding and a trailing "23".
 * CheckCommandText reverses that wrapping. A receiver first peeks the 10 header characters with a
 * ...CommandLength method to learn the frame size, then fetches exactly that many bytes with a
 * ...GetAsyncSocketCommand method and passes the text to CheckCommandText. The ...Commandhead
 * methods peek further to read only the six-character code without consuming data.
 */
namespace FxCustomSocket
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;
    using HPSocket;

    public class PacketCommand
    {
        /// <summary>
        /// GetCommandText appends these as ints, which writes their decimal text, so 0x28 and 0x29
        /// become "40" and "41" and every frame starts with "4041", the prefix all readers test
        /// for.
        /// </summary>
        private const int Begin = 0x28;
        private const int Head = 0x29;
        /// <summary>
        /// CheckCommandText rejects any text that does not end with these two characters.
        /// </summary>
        private const string End = "23";
        private const string NewHead = "AA55";

        public static string ToHex(string s, string charset, bool separate)
        {
            Encoding encoding = Encoding.GetEncoding(charset);
            // Only the CR-LF pair is removed, so a lone "\n" or "\r" is still encoded.
            s = s.Replace("\r\n", "").Replace(@"\", "").Replace("'", "");
            byte[] bytes = encoding.GetBytes(s);
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                builder.Append(string.Format("{0:X2}", bytes[i]));
                if (separate && (i != (bytes.Length - 1)))
                {
                    builder.Append(",");
                }
            }
            // Output is lowercase; UnHex and ConventASCII16TOInt32 parse either case.
            return builder.ToString().ToLower();
        }

        public static string UnHex(string hex, string charset)
        {
            if (hex == null)
            {
                throw new ArgumentNullException("hex");
            }
            hex = hex.Replace(",", "");
            hex = hex.Replace("\n", "");
            hex = hex.Replace("\r", "");
            hex = hex.Replace(@"\", "");
            hex = hex.Replace(" ", "");
            // An odd-length input gets a trailing "0", so "abc" decodes as bytes 0xAB and 0xC0.
            if ((hex.Length % 2) != 0)
            {
                hex = hex + "0";
            }
            byte[] destination = new byte[hex.Length / 2];
            for (int i = 0; i < destination.Length; i++)
            {
                try
                {
                    destination[i] = byte.Parse(hex.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
                }
                catch
                {
                    // Any pair that is not two hex digits surfaces as an ArgumentException rather
                    // than a FormatException.
                    throw new ArgumentException("hex不是一个合法的字符串!", "hex");
                }
            }
            Encoding encoding = Encoding.GetEncoding(charset);
            return encoding.GetString(destination);
        }

        /// <summary>
        /// len must not exceed bt.Length, or indexing throws; bytes become uppercase hex pairs with
        /// no separator.
        /// </summary>
        public static string ConvertByteToASCII16(byte[] bt, int len)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < len; i++)
            {
                builder.Append(bt[i].ToString("X2"));
            }
            return builder.ToString();
        }

        public static string ConventInt32ToASCII16(int i)
        {
            return ConventInt32ToASCII16(i, 2, false);
        }

        /// <summary>
        /// t is a minimum digit count and longer values are not cut, e.g. 300 with t = 2 gives
        /// "12C".
        /// </summary>
        public static string ConventInt32ToASCII16(int i, int t, bool complete)
        {
            string str = i.ToString(string.Format("X{0}", t));
            if (complete)
            {
                str = "0x" + str;
            }
            return str;
        }

        public static int ConventASCII16TOInt32(string a)
        {
            return int.Parse(a, System.Globalization.NumberStyles.HexNumber);
        }
        /// <summary>
        /// Frame layout is "4041", "00", a 4-digit hex length, the hex content, "000000" and "23".
        /// For example, Code 100001 with Content "ab" gives "100001-ab", 18 hex characters, a
        /// length field of 9 + 9 = 18 written as "0012", and a 36-character frame.
        /// </summary>
        public static string GetCommandText(string content)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(Begin);
            builder.Append(Head);
            builder.Append("00");
            // The length counts the whole frame in character pairs: 10 header characters plus
            // content plus 8 trailer characters is 18 + content.Length, halved. The content must
            // therefore be even-length hex.
            int i = 9 + (content.Length / 2);
            string str = ConventInt32ToASCII16(i);
            // Left-pads the length field to four digits so the content always starts at index 10.
            for (int j = str.Length; j < 4; j++)
            {
                builder.Append("0");
            }
            builder.Append(str);
            builder.Append(content);
			builder.Append("000000");
            builder.Append(End);
            return builder.ToString();
        }

        /// <summary>
        /// The frame text is pure ASCII, so each character becomes one byte, which lets readers
        /// treat byte counts as character counts.
        /// </summary>
        public static byte[] GetCommandByte(Command cmd)
        {
            string s = string.Format("{0}-{1}", cmd.Code, cmd.Content);
            string hex = ToHex(s, "UTF-8", false);
            string commandText = GetCommandText(hex);
            return Encoding.UTF8.GetBytes(commandText);
        }

        public static byte[] GetCommandByte(string cmd)
        {
            return Encoding.UTF8.GetBytes(cmd);
        }

        /// <summary>
        /// Unlike GetCommandByte, this strips every CR and LF from Content first and stores the
        /// stripped text back into cmd.Content.
        /// </summary>
        public static string GetCommandString(Command cmd)
        {
			cmd.Content = cmd.Content.Replace("\n", "");
			cmd.Content = cmd.Content.Replace("\r", "");
            string s = string.Format("{0}-{1}", cmd.Code, cmd.Content);
            string hex = ToHex(s, "UTF-8", false);
            string commandText = GetCommandText(hex);
            return commandText;
        }

        public static bool CheckCommandText(string cmd, ref Command tcmd)
        {
            try
            {
                if (!cmd.StartsWith("4041"))
                {
                    return false;
                }
                if (!cmd.EndsWith(End))
                {
                    return false;
                }
                // Characters 6 to 9 hold the length field, and doubling it must reproduce the
                // exact text length.
                int length = ConventASCII16TOInt32(cmd.Substring(6, 4));
                length *= 2;
                if (length != cmd.Length)
                {
                    return false;
                }
                // Skips the 10 header characters and excludes the 8 trailer characters, leaving
                // only the content hex.
                string str = UnHex(cmd.Substring(10, length - 18), "UTF-8");
                // The first six decoded characters must be a decimal code, and index 6 is the "-"
                // added when encoding. Content is left unchanged when nothing follows that
                // separator.
                tcmd.Code = Convert.ToInt32(str.Substring(0, 6));
                if (str.Length > 7)
                {
                    tcmd.Content = str.Substring(7);
                }
                return true;
            }
            catch (Exception exception)
            {
                // Any malformed length, hex or code ends up here, is printed, and yields false
                // instead of throwing.
                Console.WriteLine(exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Peek reads without removing data, so the frame stays in the buffer for the later Fetch.
        /// The result is false unless 10 bytes are available and they start with "4041".
        /// </summary>
        public static bool ServerGetAsyncSocketCommandLength(FxAsyncTcpPullServer serversocket, IntPtr connId, ref int length)
        {
            IntPtr ptr = Marshal.AllocHGlobal(10);
            if (serversocket.Peek(connId, ptr, 10) == FetchResult.Ok)
            {
                string str = Marshal.PtrToStringAnsi(ptr, 10);
                if (str.StartsWith("4041"))
                {
                    Marshal.FreeHGlobal(ptr);
                    // Substring(6) is the 4-character length field, doubled to the frame's byte
                    // count, e.g. "0012" gives 18 and then 36.
                    length = ConventASCII16TOInt32(str.Substring(6));
                    length *= 2;
                    return true;
                }
                Marshal.FreeHGlobal(ptr);
                return false;
            }
            Marshal.FreeHGlobal(ptr);
            return false;
        }

        /// <summary>
        /// Checks only that the first two raw bytes are 0xAD and 0xAC, and sets no length. The
        /// caller's array must hold at least 4 bytes.
        /// </summary>
        public static bool GetAsyncSocketCommandLength(FxAsyncTcpPullServer serversocket, IntPtr connId, ref byte[] bytes)
        {
            IntPtr ptr = Marshal.AllocHGlobal(4);
            if (serversocket.Peek(connId, ptr, 4) == FetchResult.Ok)
            {
                Marshal.Copy(ptr, bytes, 0, 4);
                Marshal.FreeHGlobal(ptr);
                if ((bytes[0] == 0xad) && (bytes[1] == 0xac))
                {
                    return true;
                }
                return false;
            }
            Marshal.FreeHGlobal(ptr);
            return false;
        }

        /// <summary>
        /// Works like the server overload, but peeks through an agent's connection.
        /// </summary>
        public static bool ServerGetAsyncSocketCommandLength(FxAsyncTcpPullAgent agent, IntPtr connId, ref int length)
        {
            IntPtr ptr = Marshal.AllocHGlobal(10);
            if (agent.Peek(connId, ptr, 10) == FetchResult.Ok)
            {
                string str = Marshal.PtrToStringAnsi(ptr, 10);
                if (str.StartsWith("4041"))
                {
                    Marshal.FreeHGlobal(ptr);
                    length = ConventASCII16TOInt32(str.Substring(6));
                    length *= 2;
                    return true;
                }
                Marshal.FreeHGlobal(ptr);
                return false;
            }
            Marshal.FreeHGlobal(ptr);
            return false;
        }

        /// <summary>
        /// Peeks 22 bytes: the 10 header characters plus 12 hex characters, which decode to the
        /// six-character code.
        /// </summary>
        public static bool ServerGetAsyncSocketCommandhead(FxAsyncTcpPullServer serversocket, IntPtr connId, ref string head)
        {
            IntPtr ptr = Marshal.AllocHGlobal(0x16);
            if (serversocket.Peek(connId, ptr, 0x16) == FetchResult.Ok)
            {
                string s = Marshal.PtrToStringAnsi(ptr, 0x16);
                Marshal.FreeHGlobal(ptr);
                if (s.StartsWith("4041"))
                {
                    head = UnHex(s.Substring(10), "UTF-8");
                    return true;
                }
                return false;
            }
            Marshal.FreeHGlobal(ptr);
            return false;
        }

        /// <summary>
        /// Works like the server overload, but peeks through an agent's connection.
        /// </summary>
        public static bool ServerGetAsyncSocketCommandhead(FxAsyncTcpPullAgent agent, IntPtr connId, ref string head)
        {
            IntPtr ptr = Marshal.AllocHGlobal(0x16);
            if (agent.Peek(connId, ptr, 0x16) == FetchResult.Ok)
            {
                string s = Marshal.PtrToStringAnsi(ptr, 0x16);
                Marshal.FreeHGlobal(ptr);
                if (s.StartsWith("4041"))
                {
                    head = UnHex(s.Substring(10), "UTF-8");
                    return true;
                }
                return false;
            }
            Marshal.FreeHGlobal(ptr);
            return false;
        }

        /// <summary>
        /// Fetch consumes the data, so length should be the full frame size from
        /// ServerGetAsyncSocketCommandLength, or part of a frame would be left behind.
        /// </summary>
        public static bool ServerGetAsyncSocketCommand(FxAsyncTcpPullServer serversocket, IntPtr connId, int length, ref string cmdtext)
        {
            IntPtr ptr = Marshal.AllocHGlobal(length);
            if (serversocket.Fetch(connId, ptr, length) == FetchResult.Ok)
            {
                cmdtext = Marshal.PtrToStringAnsi(ptr, length);
                Marshal.FreeHGlobal(ptr);
                return true;
            }
            Marshal.FreeHGlobal(ptr);
            return false;
        }

        /// <summary>
        /// Works like the server overload, but fetches from an agent's connection.
        /// </summary>
        public static bool ServerGetAsyncSocketCommand(FxAsyncTcpPullAgent agent, IntPtr connId, int length, ref string cmdtext)
        {
            IntPtr ptr = Marshal.AllocHGlobal(length);
            if (agent.Fetch(connId, ptr, length) == FetchResult.Ok)
            {
                cmdtext = Marshal.PtrToStringAnsi(ptr, length);
                Marshal.FreeHGlobal(ptr);
                return true;
            }
            Marshal.FreeHGlobal(ptr);
            return false;
        }

        /// <summary>
        /// The client counterpart needs no connection id, and it prints and swallows any exception
        /// rather than letting it escape.
        /// </summary>
        public static bool ClientGetAsyncSocketCommandLength(FxAsyncTcpPullClient client, ref int length)
        {
            try
            {
                IntPtr ptr = Marshal.AllocHGlobal(10);
                if (client.Peek(ptr, 10) == FetchResult.Ok)
                {
                    string str = Marshal.PtrToStringAnsi(ptr, 10);
                    if (str.StartsWith("4041"))
                    {
                        Marshal.FreeHGlobal(ptr);
                        length = ConventASCII16TOInt32(str.Substring(6));
                        length *= 2;
                        return true;
                    }
                    Marshal.FreeHGlobal(ptr);
                    return false;
                }
                Marshal.FreeHGlobal(ptr);
                return false;
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message + ":" + exception.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Peeks the header and the six-character code from the client's buffer without consuming
        /// them.
        /// </summary>
        public static bool ClientAsyncSocketCommandhead(FxAsyncTcpPullClient client, ref string head)
        {
            IntPtr ptr = Marshal.AllocHGlobal(0x16);
            if (client.Peek(ptr, 0x16) == FetchResult.Ok)
            {
                string s = Marshal.PtrToStringAnsi(ptr, 0x16);
                Marshal.FreeHGlobal(ptr);
                if (s.StartsWith("4041"))
                {
                    head = UnHex(s.Substring(10), "UTF-8");
                    return true;
                }
                return false;
            }
            Marshal.FreeHGlobal(ptr);
            return false;
        }

        /// <summary>
        /// Consumes length bytes from the client buffer, so call it only after
        /// ClientGetAsyncSocketCommandLength has reported the frame size.
        /// </summary>
        public static bool ClientGetAsyncSocketCommand(FxAsyncTcpPullClient client, int length, ref string cmdtext)
        {
            IntPtr ptr = Marshal.AllocHGlobal(length);
            if (client.Fetch(ptr, length) == FetchResult.Ok)
            {
                cmdtext = Marshal.PtrToStringAnsi(ptr, length);
                Marshal.FreeHGlobal(ptr);
                return true;
            }
            Marshal.FreeHGlobal(ptr);
            return false;
        }
    }
}
