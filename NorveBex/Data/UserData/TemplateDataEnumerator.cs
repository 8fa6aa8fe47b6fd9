/*
 * Enumerates template data sorted by number as dictionary entries keyed by that number. The values
 * are copied into its own list at construction, so later changes to the source are not seen.
 */
namespace NorveBex.Data.UserData
{
	using System;
	using System.Collections;

	public class TemplateDataEnumerator : IDictionaryEnumerator
	{
		private ArrayList templateConfigs;

		private int index = -1;

		public TemplateDataEnumerator(ICollection Values)
		{
			// first copying the values into an arraylist
			this.templateConfigs = new ArrayList();
			templateConfigs.AddRange(Values);
			// Sorts through TemplateData.CompareTo, ascending by Number.
			templateConfigs.Sort();
		}

		#region IEnumerator Members
		
		public bool MoveNext()
		{
			// Past the end the index keeps rising; Current throws for any out-of-range index until
			// Reset.
			this.index++;
			if (index >= this.templateConfigs.Count)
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
				if (index < 0 || index >= this.templateConfigs.Count)
					throw new InvalidOperationException();
				
				return this.templateConfigs[index];
			}
		}

		#endregion

		#region IDictionaryEnumerator Members

		public DictionaryEntry Entry
		{
			get
			{
				// Builds a new entry on every call, with the template's Number as key and the
				// template itself as value.
				return new DictionaryEntry(((TemplateData)this.Current).Number, this.Current);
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
