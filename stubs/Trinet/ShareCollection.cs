// Stand-in for the network-shares library (Trinet.Networking ShareCollection/Share) that the session monitor
// uses to map a UNC path on this machine to the share's local folder. On this machine the shares are Samba's:
// the [name] sections of /etc/samba/smb.conf that have a path, and the usershares (`net usershare`) kept as
// files in /var/lib/samba/usershares. No Samba, no shares: the list is empty.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Trinet.Networking
{
    public class Share
    {
        private readonly string name;

        public Share(string name, string path)
        {
            this.name = name;
            Path = path;
        }

        /// <summary>The share's local folder.</summary>
        public string Path { get; private set; }

        /// <summary>The share's UNC name, \\MACHINE\name.</summary>
        public override string ToString()
        {
            return @"\\" + Environment.MachineName + @"\" + name;
        }
    }

    public class ShareCollection : IEnumerable<Share>
    {
        private readonly List<Share> shares = new List<Share>();

        public static ShareCollection LocalShares
        {
            get
            {
                ShareCollection local = new ShareCollection();
                local.Read("/etc/samba/smb.conf", null);
                if (Directory.Exists("/var/lib/samba/usershares"))
                    foreach (string file in Directory.GetFiles("/var/lib/samba/usershares"))
                        local.Read(file, System.IO.Path.GetFileName(file));
                return local;
            }
        }

        /// <summary>Reads "[name]" sections (or one share named by the file) and their "path = folder" lines.</summary>
        private void Read(string file, string name)
        {
            if (!File.Exists(file))
                return;
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                    name = line.Substring(1, line.Length - 2);
                else if (name != null && line.StartsWith("path") && line.Substring(4).TrimStart().StartsWith("="))
                    shares.Add(new Share(name, line.Substring(line.IndexOf('=') + 1).Trim()));
            }
        }

        public IEnumerator<Share> GetEnumerator() { return shares.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
