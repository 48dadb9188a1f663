/*
 * Wraps a private Dictionary so that each member other than Count and IsReadOnly works under one
 * lock on syncRoot, letting several threads share the collection. Keys, Values and enumeration
 * return copies taken under the lock, so callers can iterate without holding the lock and don't
 * see later changes. GetOrAdd, AddOrUpdate and TryRemove add combined check-and-change steps that
 * each run under a single lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace PubNubMessaging.Core
{
    /// <summary>
    /// A Thread Safe Dictionary Collection
    /// </summary>

	public class SafeDictionary<TKey, TValue> : 
		IDictionary<TKey, TValue>
	{
		/// <summary>
		/// Private lock object shared by every locked member; because it is private, no outside
		/// code can take it.
		/// </summary>
		private readonly object syncRoot = new Object();  
        private Dictionary<TKey, TValue> d = new Dictionary<TKey, TValue>(); 

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// Like Dictionary.Add, this throws on a duplicate key; use AddOrUpdate or the indexer to
		/// overwrite an existing entry.
		/// </summary>
		public void Add(TKey key, TValue value) 
		{
			//We lock the syncroot in order to ensure the thread can access it exclusively. 
			lock (syncRoot) 
            { 
                d.Add(key, value); 
            } 
        }

		/// <summary>
		/// The key and value are stored whether or not the key already exists, replacing any old
		/// value, and the stored value is returned.
		/// </summary>
		public TValue AddOrUpdate(TKey key, TValue value, Func<TKey, TValue, TValue> f)
		{
			lock (syncRoot)
			{
				if (d.ContainsKey(key))
				{
					d[key] = value;
				}
				else
				{
					d.Add(key, value);
				}
				return d[key];
			}			
		}

		/// <summary>
		/// Returns the existing value unchanged when the key is present; otherwise it stores and
		/// returns value. The check and the add happen under one lock, so two threads cannot both
		/// add the same key.
		/// </summary>
		public TValue GetOrAdd(TKey key, TValue value)
		{
			lock (syncRoot)
			{
				TValue item;
				if(d.TryGetValue(key, out item))
				{
					return item;
				}
				else
				{
					d.Add(key, value);
					return d[key];
				}
            }
		}


		public bool ContainsKey(TKey key) 
		{
            lock (syncRoot) { return d.ContainsKey(key); }
        }
		
		public ICollection<TKey> Keys
		{
			get 
			{
                lock (syncRoot)
                {
                    // Copying under the lock gives a snapshot, so later adds or removes don't
                    // change the returned list.
                    return new List<TKey>(d.Keys);
                }
			}
		}

		public bool Remove(TKey key) 
		{
            lock (syncRoot)
            {
                return d.Remove(key);
            }
        }
		
		/// <summary>
		/// value is set to the stored value when the key is present, and to the default of TValue
		/// when it is absent, in which case false is returned.
		/// </summary>
		public bool Remove(TKey key, out TValue value) 
		{
			lock (syncRoot)
			{
				d.TryGetValue(key, out value);
				return d.Remove(key);
			}
        }
		
		public bool TryRemove(TKey key, out TValue value)
		{
			return Remove (key, out value);
		}

		public bool TryGetValue(TKey key, out TValue value) 
		{
			lock (syncRoot)
			{
				return d.TryGetValue(key, out value);
			}
        }

		public ICollection<TValue> Values
		{
			get 
			{
				lock (syncRoot)
				{
					return new List<TValue>(d.Values);
				}
			}
		}
		
		public TValue this[TKey key]
		{
			get
			{
				lock (syncRoot) { return d[key]; }
			}
			set
			{
				lock (syncRoot)
				{
					d[key] = value;
				}
			}
		}

	    public void Add(KeyValuePair<TKey, TValue> item)
	    {
	        lock (syncRoot)
	        {
	            (d as IDictionary<TKey, TValue>).Add(item);
	        }
	    }

	    public void Clear()
		{
			lock (syncRoot)
			{
				d.Clear(); 
			}
		}

		public bool Contains(KeyValuePair<TKey, TValue> item)
		{
			lock (syncRoot) { return (d as IDictionary<TKey, TValue>).Contains(item); }
		}
		
		public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
		{
			lock (syncRoot)
			{
				(d as IDictionary<TKey, TValue>).CopyTo (array, arrayIndex);
			}
		}

		public int Count 
		{
	        get { return d.Count; }
	    }
		
		public bool IsReadOnly
		{
			get { return false; }
		}
		
		public bool Remove (KeyValuePair<TKey, TValue> item)
		{
			lock (syncRoot)
			{
				return (d as IDictionary<TKey, TValue>).Remove (item);
			}
		}
	    public IEnumerator<KeyValuePair<TKey,TValue>> GetEnumerator ()
		{
			// The enumerator walks a copy made under the lock, so the dictionary may change during
			// a foreach without invalidating the enumeration.
			lock (syncRoot) { return new List<KeyValuePair<TKey, TValue>>(d).GetEnumerator (); }
		}
	}
}
