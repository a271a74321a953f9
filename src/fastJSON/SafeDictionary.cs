/*
 * Wraps a generic Dictionary so that every read and write takes the same private lock, letting
 * several threads share one instance. Each member holds the lock only around a single dictionary
 * call.
 */
namespace fastJSON
{
    using System.Collections.Generic;

    internal sealed class SafeDictionary<TKey, TValue>
    {
        /// <summary>
        /// Locking on this private object rather than on the instance keeps outside code from
        /// taking the same lock.
        /// </summary>
        private readonly object _Padlock = new object();
        private readonly Dictionary<TKey, TValue> _Dictionary;

        public SafeDictionary(int capacity)
        {
            this._Dictionary = new Dictionary<TKey, TValue>(capacity);
        }

        public SafeDictionary()
        {
            this._Dictionary = new Dictionary<TKey, TValue>();
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            lock (this._Padlock)
            {
                return this._Dictionary.TryGetValue(key, out value);
            }
        }

        public int Count
        {
            get
            {
                lock (this._Padlock)
                {
                    return this._Dictionary.Count;
                }
            }
        }

        public TValue this[TKey key]
        {
            get
            {
                lock (this._Padlock)
                {
                    // A missing key throws KeyNotFoundException here; TryGetValue avoids that.
                    return this._Dictionary[key];
                }
            }

            set
            {
                lock (this._Padlock)
                {
                    // Unlike Add, this overwrites a value already stored under the key.
                    this._Dictionary[key] = value;
                }
            }
        }

        public void Add(TKey key, TValue value)
        {
            lock (this._Padlock)
            {
                // A duplicate key keeps its first value and the call is silently ignored, rather
                // than throwing as Dictionary.Add would. The check and the insert share one lock,
                // so two threads cannot both insert the same key.
                if (!_Dictionary.ContainsKey(key))
                    _Dictionary.Add(key, value);
            }
        }
    }
}
