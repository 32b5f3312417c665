/*
 * Maps log entries to integer ids in a Hashtable so callers can tell whether a log is already
 * known and find its id. Lookup by id compares Name and Path, so a separate object for the same
 * log still finds the stored id, while KeyExist and AddEntry work on the key object itself.
 */
using System.Collections;

using Login.Libraries.Library;

namespace Login.Libraries.Library
{
    public class VSILibraryCache
    {
        private Hashtable LogEntries = new Hashtable();

        public bool LogEntryInCache(VSILogEntry LogEntry)
        {
            // Any stored id of -1 or below reads as not cached.
            return GetLogEntryID(LogEntry) > -1;
        }

        public int GetLogEntryID(VSILogEntry LogEntry)
        {
            int retValue = -1;

            foreach (VSILogEntry entry in LogEntries.Keys)
            {
                // When two stored entries share a name and path, whichever the Hashtable
                // enumerates first supplies the id.
                if (entry.Name == LogEntry.Name &&
                    entry.Path == LogEntry.Path)
                {
                    retValue = (int)LogEntries[entry];
                    break;
                }
            }

            return retValue;
        }


        public bool KeyExist(VSILogEntry key)
        {
            return this.LogEntries.ContainsKey(key);
        }

        public void AddEntry(VSILogEntry log, int id)
        {
            this.LogEntries.Add(log, id);
        }

        /// <summary>
        /// Drops every entry cached under the id, so that a log whose data was cleared is inserted
        /// again on its next add.
        /// </summary>
        public void RemoveEntry(int id)
        {
            // The keys are copied first because a Hashtable can't be changed while its key
            // collection is being enumerated; every entry holding the id is removed, not just the
            // first.
            foreach (VSILogEntry entry in new ArrayList(LogEntries.Keys))
            {
                if ((int)LogEntries[entry] == id)
                    LogEntries.Remove(entry);
            }
        }


    }
}
