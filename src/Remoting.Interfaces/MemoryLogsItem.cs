/*
 * Serializable record of one memory trace event: a trace size, an activity byte, a data flag, a
 * size, a pointer and a class name. The constructor sets all six values and every property can be
 * rewritten afterwards; IMemoryLogs.Add takes items of this type.
 */
using System;

namespace Remoting.Interfaces
{
    [Serializable]
    public class MemoryLogsItem
    {
        // Trace data.
        private long traceSize;

        private byte activity;
        private bool isData;
        private int size;
        /// <summary>
        /// An address in the process that recorded the event; serialization keeps only its numeric
        /// value, so another process cannot dereference it.
        /// </summary>
        private IntPtr pointer;
        private string className;

        public MemoryLogsItem(long traceSize, byte activity, bool isData, int size, IntPtr pointer, string className)
        {
            this.traceSize = traceSize;

            this.activity = activity;
            this.isData = isData;
            this.size = size;
            this.pointer = pointer;
            this.className = className;
        }

        public long TraceSize
        {
            get { return traceSize; }
            set { traceSize = value; }
        }
        public byte Activity
        {
            get { return activity; }
            set { activity = value; }
        }
        public bool IsData
        {
            get { return isData; }
            set { isData = value; }
        }
        public int Size
        {
            get { return size; }
            set { size = value; }
        }
        public IntPtr Pointer
        {
            get { return pointer; }
            set { pointer = value; }
        }
        public string ClassName
        {
            get { return className; }
            set { className = value; }
        }
    }
}
