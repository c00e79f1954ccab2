using System;
using System.Threading;
using System.IO;

namespace FileSystem
{
    /// <summary>
    /// A simple monitor that polls the last write time of a path once a second
    /// and raises Change when it is newer than the last reported one.
    /// </summary>

    public class DirectoryMonitor
    {
        private Timer m_timer;
        private readonly object m_lockObj = new object();
        private readonly string m_filePath;

        public DirectoryMonitor(string filePath)
        {
            m_filePath = filePath;
        }

        public void Start()
        {
            if(m_timer != null)
                m_timer.Dispose();
            // The first tick comes after one second, then one every second. Calling Start again
            // replaces the running timer.
            m_timer = new Timer(OnTimeout, null, 1000, 1000);
        }

        public event Func<bool> Change;

        DateTime m_lastReport = DateTime.MinValue;

        private void OnTimeout(object state)
        {
            // Ticks run on thread-pool threads and may overlap; the lock keeps two ticks from
            // reporting the same write time.
            lock (m_lockObj)
            {
                DateTime lastWriteTime = new FileInfo(m_filePath).LastWriteTime;
                
                if(m_lastReport < lastWriteTime)
                {
                    var change = this.Change;
                    // The time is recorded only when there is no handler or the handler returns
                    // true. A false return raises Change again on the next tick. With several
                    // handlers, only the last one's return value counts.
                    if ((change == null) || change())
                        m_lastReport = lastWriteTime;
                }
            }
        }
    }
}
