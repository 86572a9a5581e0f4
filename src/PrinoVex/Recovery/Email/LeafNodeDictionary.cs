/*
 * Spreads one logical map over a fixed array of Dictionary instances, picking the inner dictionary
 * from the key's hash code. A given key therefore always lands in the same one, and every keyed
 * operation touches just that one. Enumeration goes through PrinoVexDictEnum, which walks the
 * inner dictionaries in array order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PrinoVex.Recovery.Email
{
    /// <summary>
    /// Dictionary of the scanned nodes, spread over PSTReaderManager.m_iDictCount inner
    /// dictionaries (set by PSTReaderManager.Init) so a large file does not need one huge table.
    /// </summary>
    [Serializable]
    public class LeafNodeDictionary<K, V> : IEnumerable
    {
        private Dictionary<K, V>[] m_arrDictionaries;

        public LeafNodeDictionary()
        {
            // The size is read once from PSTReaderManager.m_iDictCount here and must be positive;
            // with 0 the modulo in getDictionary divides by zero.
            m_arrDictionaries = new Dictionary<K, V>[PSTReaderManager.m_iDictCount];
            for (int iCnt = 0; iCnt < m_arrDictionaries.Length; iCnt++)
            {
                m_arrDictionaries[iCnt] = new Dictionary<K, V>();
            }
        }

        private Dictionary<K, V> getDictionary(K p_key)
        {
            // The mask clears the sign bit so the index is never negative: a hash of -5 becomes
            // 2147483643, which with 16 dictionaries gives 11, whereas plain -5 % 16 would be -5.
            // For a reference-type K, a null key throws NullReferenceException here.
            return m_arrDictionaries[(p_key.GetHashCode() & 0x7FFFFFFF) % m_arrDictionaries.Length];
        }

        public int Count
        {
            get
            {
                int iCount = 0;
                foreach (Dictionary<K, V> dictObj in m_arrDictionaries)
                {
                    iCount += dictObj.Count;
                }
                return iCount;
            }
        }

        public V this[K p_key]
        {
            get { return getDictionary(p_key)[p_key]; }
            set { getDictionary(p_key)[p_key] = value; }
        }

        public void Add(K p_key, V p_value)
        {
            // Since a key always maps to one inner dictionary, a duplicate key throws
            // ArgumentException just as with a single Dictionary.
            getDictionary(p_key).Add(p_key, p_value);
        }

        public bool Remove(K p_key)
        {
            return getDictionary(p_key).Remove(p_key);
        }

        public bool ContainsKey(K p_key)
        {
            return getDictionary(p_key).ContainsKey(p_key);
        }

        public bool TryGetValue(K p_key, out V p_value)
        {
            return getDictionary(p_key).TryGetValue(p_key, out p_value);
        }

        public void Clear()
        {
            foreach (Dictionary<K, V> dictObj in m_arrDictionaries)
            {
                dictObj.Clear();
            }
        }

        /// <summary>
        /// foreach binds to this public method, so its loop variable is object; cast it to
        /// KeyValuePair&lt;K, V&gt;.
        /// </summary>
        public PrinoVexDictEnum<K, V> GetEnumerator()
        {
            return new PrinoVexDictEnum<K, V>(m_arrDictionaries);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Walks the inner dictionaries one after the other; Current is a KeyValuePair&lt;K, V&gt;.
    /// </summary>
    public class PrinoVexDictEnum<K, V> : IEnumerator
    {
        private Dictionary<K, V>[] m_arrDictionaries;
        private int m_iDictIndex;
        private IEnumerator<KeyValuePair<K, V>> m_currentEnum;

        internal PrinoVexDictEnum(Dictionary<K, V>[] p_arrDictionaries)
        {
            m_arrDictionaries = p_arrDictionaries;
            Reset();
        }

        public object Current
        {
            get { return m_currentEnum.Current; }
        }

        public bool MoveNext()
        {
            // Opens each inner enumerator lazily and moves to the next dictionary when one runs
            // out, so empty ones are skipped; past the end it keeps returning false.
            while (m_iDictIndex < m_arrDictionaries.Length)
            {
                if (m_currentEnum == null)
                {
                    m_currentEnum = m_arrDictionaries[m_iDictIndex].GetEnumerator();
                }
                if (m_currentEnum.MoveNext())
                {
                    return true;
                }
                m_currentEnum = null;
                m_iDictIndex++;
            }
            return false;
        }

        public void Reset()
        {
            m_iDictIndex = 0;
            m_currentEnum = null;
        }
    }
}
