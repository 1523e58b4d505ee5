/*
 * Serializable record of one debug log entry: a section, a text, a timestamp and four memory
 * counters. The constructor sets only section and text; time and the counters are assigned
 * afterwards through setters.
 */
using System;

namespace Remoting.Interfaces
{
    [Serializable]
    public class DebugLogsItem : IDisposable
    {
        private string section;
        private string text;
        /// <summary>
        /// Stays DateTime.MinValue unless Time is set, so ToString would then show midnight.
        /// </summary>
        private DateTime time;
        private long memoryInstance;
        private long memoryRaw;
        private long memoryString;
        private long memoryOther;

        public DebugLogsItem(string section, string text)
        {
            this.section = section;
            this.text = text;
        }

        #region Properties

        public string Section
        {
            get { return section; }
            set { section = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public DateTime Time
        {
            get { return time; }
            set { time = value; }
        }

        public long MemoryTotal
        {
            // Sum of the four counters, computed on each read; for example 100 + 200 + 50 + 25
            // gives 375.
            get { return memoryInstance + memoryRaw + memoryString + memoryOther; }
        }

        public long MemoryInstance
        {
            get { return memoryInstance; }
            set { memoryInstance = value; }
        }

        public long MemoryRaw
        {
            get { return memoryRaw; }
            set { memoryRaw = value; }
        }

        public long MemoryString
        {
            get { return memoryString; }
            set { memoryString = value; }
        }

        public long MemoryOther
        {
            get { return memoryOther; }
            set { memoryOther = value; }
        }
        #endregion

        #region IDisposable Membres

        public void Dispose()
        {
        }

        #endregion

        public override string ToString()
        {
            // Text, a semicolon, then the time of day in the current culture's long time pattern,
            // for example "start;14:05:09".
            return text +";"+ time.ToLongTimeString();
        }
    }
}
