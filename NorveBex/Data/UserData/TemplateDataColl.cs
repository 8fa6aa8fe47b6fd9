/*
 * Maps int keys to TemplateData in a DictionaryBase, with a typed indexer, key and value views,
 * and an enumerator over the values. ResumeData looks up its selected template here.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using solmerel.NET.Serialisation.AltSerialize;

namespace NorveBex.Data.UserData
{
    [PermanentTypeID(11)]
    [Serializable]
    public class TemplateDataColl : DictionaryBase
    {
        public TemplateData this[int key]
        {
            get { return (TemplateData)Dictionary[key]; }
            set { Dictionary[key] = value; }
        }

        public ICollection Keys
        {
            get { return (Dictionary.Keys); }
        }

        public ICollection Values
        {
            get { return (Dictionary.Values); }
        }

        /// <summary>
        /// Add throws when the key is already present, while the indexer setter adds or replaces;
        /// the getter returns null for a missing key.
        /// </summary>
        public void Add(int key, TemplateData value)
        {
            Dictionary.Add(key, value);
        }

        public bool Contains(int key)
        {
            return Dictionary.Contains(key);
        }

        public void Remove(int key)
        {
            Dictionary.Remove(key);
        }

        public TemplateDataColl()
        {
        }        

		#region IEnumerator
        /// <summary>
        /// Yields only the values, in hashtable order, not sorted by key.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return new TemplateDataEnumerator(this.Dictionary.Values);
        }
        #endregion
    }
}
