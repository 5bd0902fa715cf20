using System;

namespace VelmeFen.DotNetLibrary
{
    /// <summary>
    /// A lock held by one holder at a time, without waiting: GetLock returns null while another
    /// holder has it. LastContext names the holder that took it last.
    /// </summary>
    public class ResourceLocker
    {
        private readonly object _sync = new object();
        private bool _locked;

        public string LastContext { get; private set; }

        public Lock GetLock(string context)
        {
            lock (_sync)
            {
                if (_locked)
                    return null;
                _locked = true;
                LastContext = context;
                return new Lock(this);
            }
        }

        private void Release()
        {
            lock (_sync)
            {
                _locked = false;
            }
        }

        /// <summary>
        /// Held until disposed.
        /// </summary>
        public class Lock : IDisposable
        {
            private ResourceLocker _owner;

            internal Lock(ResourceLocker owner)
            {
                _owner = owner;
            }

            public void Dispose()
            {
                _owner?.Release();
                _owner = null;
            }
        }
    }
}
