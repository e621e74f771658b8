/*
 * [Serializable] record for one client file: its path, hash text, an Http string and its size as a
 * long.
 */
using System;

namespace TalnoNor.Model.Client
{
    [Serializable]
    public class ClientFileInfo
    {
        public string FilePath { get; set; }

        public string FileHash { get; set; }

        public string Http { get; set; }

        public long Size { get; set; }

    }
}
