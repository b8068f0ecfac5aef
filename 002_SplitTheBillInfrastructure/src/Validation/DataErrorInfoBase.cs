/*
 * Base for error holders that keep one message per key, where an empty or null message means no
 * error. Every read and write locks on one static object shared by all instances, and each write
 * raises Changed while that lock is held. Subclasses supply Invalidate and Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static System.String;

namespace SplitTheBill.Infrastructure.Validation
{
    public abstract class DataErrorInfoBase: IDataErrorInfo
    {
        public virtual Dictionary<string, string> PropertyAndMessage { get; } = new Dictionary<string, string>();
        private static readonly object Object = new object();

        public abstract void Invalidate();
        public abstract void Dispose();

        public bool HasErrors
        {
            get
            {
                lock (Object)
                {
                    return PropertyAndMessage.Values.Any(s => !IsNullOrEmpty(s));
                }
            }
        }

        public string FirstErrorOrEmpty
        {
            get
            {
                lock (Object)
                {
                    // The lock is re-entrant, so reading HasErrors inside it on the same thread
                    // does not block.
                    return HasErrors ? PropertyAndMessage.Values.First(s => !IsNullOrEmpty(s)) : Empty;
                }
            }
        }

        public string this[string propertyName]
        {
            get
            {
                lock (Object)
                {
                    // Throws KeyNotFoundException for a key never set. GetErrorByKey returns an
                    // empty string instead.
                    return PropertyAndMessage[propertyName];
                }
            }
        }

        public event Action Changed;

        public virtual void SetErrorMessage(string key, string message)
        {
            lock (Object)
            {
                // Handlers of Changed run while this shared lock is held.
                PropertyAndMessage[key] = message;
                RaiseChanged();
            }
        }

        public string GetErrorByKey(string key)
        {
            lock (Object)
            {
                return PropertyAndMessage.TryGetValue(key, out string message) ? message : Empty;
            }
        }

        protected void RaiseChanged()
        {
            Changed?.Invoke();
        }
    }
}
