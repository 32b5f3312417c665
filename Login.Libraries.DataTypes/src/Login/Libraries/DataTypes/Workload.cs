using System;

namespace Login.Libraries.DataTypes
{
    /// <summary>
    /// A workload file. The name is taken from its path, and official workloads are marked in
    /// ToString.
    /// </summary>
    public class Workload
    {
        private bool official;
        public bool isOfficial
        {
            get { return official; }
        }
        public string path = "";
        public string name = "";
        public string fileName = "";

        public Workload(string _path)
        {
            newWorkload(_path, false);
        }
        public Workload(string _path, bool official)
        {
            newWorkload(_path, official);
        }

        private void newWorkload(string _path, bool official)
        {
            path = _path;
            // Keeps the text after the last backslash or slash, for example "C:\w\Heavy.v2.xml"
            // gives "Heavy.v2.xml". A path with neither keeps the whole string.
            fileName = _path.Split('\\', '/')[_path.Split('\\', '/').Length - 1];
            // Keeps the text before the first dot, so "Heavy.v2.xml" becomes "Heavy", and a name
            // starting with a dot becomes empty.
            name = fileName.Split('.')[0];
            this.official = official;
        }

        public override string ToString()
        {
            // Official workloads show with a trailing " *", for example "Heavy *".
            return name + (official ? " *" : "");
        }

    }
}
