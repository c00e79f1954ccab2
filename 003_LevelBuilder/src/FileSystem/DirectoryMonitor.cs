/*
 * Polls one file's last-write time every second and raises Change when that time is newer than the
 * last one accepted. A handler that returns false leaves the time unaccepted, so the next tick
 * raises Change again. With no handler, the time is simply recorded. Calling Start again disposes
 * the old timer first.
 */
namespace FileSystem
{
    using System;
    using System.IO;
    using System.Threading;

    public class DirectoryMonitor
    {
        private Timer m_timer;
        private readonly string m_filePath;
        private readonly object m_lockObj = new object();
        private DateTime m_lastReport = DateTime.MinValue;

        public DirectoryMonitor(string filePath)
        {
            m_filePath = filePath;
        }

        public event Func<bool> Change;

        public void Start()
        {
            if (m_timer != null)
            {
                m_timer.Dispose();
            }

            // The first tick comes after 1000 ms and then every 1000 ms on thread-pool threads.
            // Ticks can overlap, and the lock in OnTimeout serializes them.
            m_timer = new Timer(OnTimeout, null, 1000, 1000);
        }

        private void OnTimeout(object state)
        {
            lock( m_lockObj )
            {
                DateTime lastWrite = new FileInfo( m_filePath ).LastWriteTime;
                if( m_lastReport < lastWrite )
                {
                    // The local copy keeps an unsubscribe between the null check and the call from
                    // turning the call into a null invocation.
                    Func<bool> change = Change;
                    if( change == null || change() )
                    {
                        m_lastReport = lastWrite;
                    }
                }
            }
        }
    }
}
