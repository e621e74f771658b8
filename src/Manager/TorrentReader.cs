using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace TalnoNor.Manager
{
    /// <summary>
    /// Reads a .torrent file: its bencoded dictionary becomes Dict, where a dictionary is a
    /// Dictionary&lt;string, object&gt;, a list a List&lt;object&gt;, an integer a long and a byte
    /// string a UTF-8 string. The binary hashes under "sha1" and "pieces" become lowercase hex.
    /// </summary>
    public class TorrentReader
    {
        public Dictionary<string, object> Dict { get; private set; }

        private byte[] data;
        private int position;

        /// <summary>
        /// Downloads the torrent at link and decodes it; a failed download or a file that isn't
        /// bencoded throws.
        /// </summary>
        public void ReadFromLink(string link)
        {
            using (WebClient client = new WebClient())
            {
                data = client.DownloadData(new Uri(link));
            }
            position = 0;
            Dict = ReadValue(null) as Dictionary<string, object>;
            if (Dict == null)
            {
                throw new FormatException("The torrent does not start with a dictionary.");
            }
        }

        private object ReadValue(string key)
        {
            char type = (char)data[position];
            if (type == 'd')
            {
                position++;
                var dict = new Dictionary<string, object>();
                while (data[position] != 'e')
                {
                    string name = Encoding.UTF8.GetString(ReadBytes());
                    dict[name] = ReadValue(name);
                }
                position++;
                return dict;
            }
            if (type == 'l')
            {
                position++;
                var list = new List<object>();
                while (data[position] != 'e')
                {
                    list.Add(ReadValue(key));
                }
                position++;
                return list;
            }
            if (type == 'i')
            {
                int end = Array.IndexOf(data, (byte)'e', position);
                long value = long.Parse(Encoding.ASCII.GetString(data, position + 1, end - position - 1));
                position = end + 1;
                return value;
            }
            byte[] bytes = ReadBytes();
            return key == "sha1" || key == "pieces" ? MD5.ToHex(bytes) : Encoding.UTF8.GetString(bytes);
        }

        private byte[] ReadBytes()
        {
            int colon = Array.IndexOf(data, (byte)':', position);
            if (colon < 0)
            {
                throw new FormatException("A byte string has no length.");
            }
            int length = int.Parse(Encoding.ASCII.GetString(data, position, colon - position));
            byte[] bytes = new byte[length];
            Array.Copy(data, colon + 1, bytes, 0, length);
            position = colon + 1 + length;
            return bytes;
        }
    }
}
