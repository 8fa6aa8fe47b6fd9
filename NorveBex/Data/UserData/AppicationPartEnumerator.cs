/*
 * Enumerates application parts in sorted order as dictionary entries. The constructor copies the
 * given values into its own list and sorts it, so later changes to the source collection are not
 * seen. Each entry comes from the part's ToDictionaryEntry.
 */
namespace NorveBex.Data.UserData
{
	using System;
	using System.Collections;

	public class AppicationPartEnumerator : IDictionaryEnumerator
	{
		private ArrayList appicationParts;

		private int index = -1;

		public AppicationPartEnumerator(ICollection Values)
		{
			// first copying the values into an arraylist
			this.appicationParts = new ArrayList();
			appicationParts.AddRange(Values);
			// Sorting uses each element's IComparable implementation and fails if an element lacks
			// one.
			appicationParts.Sort();
		}

		#region IEnumerator Members
		
		public bool MoveNext()
		{
			// The index keeps growing on calls past the end; Current throws for any out-of-range
			// index until Reset.
			this.index++;
			if (index >= this.appicationParts.Count)
			{
				return false;
			}

			return true;
		}

		public void Reset()
		{
			this.index = -1;
		}

		public object Current
		{
			get
			{
				if (index < 0 || index >= this.appicationParts.Count)
					throw new InvalidOperationException();
				
				return this.appicationParts[index];
			}
		}

		#endregion

		#region IDictionaryEnumerator Members

		public DictionaryEntry Entry
		{
			get
			{
				// Key and Value each rebuild this entry on every call.
				return ((ApplicationPart)this.Current).ToDictionaryEntry();
			}
		}
		public object Key
		{
			get
			{
				return this.Entry.Key;
			}
		}

		public object Value
		{
			get
			{
				return this.Entry.Value;
			}
		}
		#endregion
	}
}
