/*
 * Keeps ApplicationPart objects in a DictionaryBase under each part's Name, with a typed indexer,
 * key and value views, and an enumerator over the values.
 */
using System;
using System.Collections;
using System.Runtime.Serialization.Formatters;
using solmerel.NET.Serialisation.AltSerialize;

namespace NorveBex.Data.UserData
{
    [PermanentTypeID(5)]
    [Serializable]
    public class ApplicationPartColl : DictionaryBase
    {
        public ApplicationPart this[string key]
        {
            get { return (ApplicationPart)Dictionary[key]; }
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
        /// The key comes from value.Name, so a null part fails before insertion. A second part with
        /// an existing name makes Dictionary.Add throw, whereas the indexer setter replaces the
        /// entry.
        /// </summary>
        public void Add(ApplicationPart value)
        {
            Dictionary.Add(value.Name, value);
        }

        public bool Contains(string key)
        {
            return Dictionary.Contains(key);
        }

        public void Remove(string key)
        {
            Dictionary.Remove(key);
        }

        public ApplicationPartColl()
        {
        }

        #region IEnumerator
        /// <summary>
        /// Walks only the values, in hashtable order rather than insertion order.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return new AppicationPartEnumerator(this.Dictionary.Values);
        }
        #endregion	
    }

}
