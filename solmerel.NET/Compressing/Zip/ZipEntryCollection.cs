/*
 * Strongly typed list of ZipEntry objects built on CollectionBase: every member forwards to the
 * base List and casts items back to ZipEntry on the way out. GetEnumerator hides the base one, so
 * foreach over a ZipEntryCollection variable gets a ZipEntryEnumerator whose Current is typed
 * ZipEntry.
 */
using System;
using System.Collections;
namespace solmerel.NET.Compressing.Zip
{
	[Serializable()]
	public class ZipEntryCollection :  CollectionBase  
	{
		public ZipEntryCollection()
		{
		}

		/// <summary>
		/// Both copying constructors append items one by one through Add, in source order.
		/// </summary>
		public ZipEntryCollection(ZipEntryCollection value) 
		{
			this.AddRange(value);
		}

		public ZipEntryCollection(ZipEntry[] value) 
		{
			this.AddRange(value);
		}

		public ZipEntry this[int index]  
		{
			get  
			{
				return ((ZipEntry)(List[index]));
			}
			set  
			{
				List[index] = value;
			}
		}

		public int Add(ZipEntry value)  
		{
			return List.Add(value);
		}

		public void AddRange(ZipEntry[] value) 
		{
			for (int i = 0; (i < value.Length); i = (i + 1)) 
			{
				this.Add(value[i]);
			}
		}

		public void AddRange(ZipEntryCollection value) 
		{
			for (int i = 0; (i < value.Count); i = (i + 1)) 
			{
				this.Add(value[i]);
			}
		}

		public bool Contains(ZipEntry value)  
		{
			return List.Contains(value);
		}

		public void CopyTo(ZipEntry[] array, int index) 
		{
			List.CopyTo(array, index);
		}

		public int IndexOf(ZipEntry value) 
		{
			return List.IndexOf(value);
		}

		public void Insert(int index, ZipEntry value) 
		{
			List.Insert(index, value);
		}

		public new ZipEntryEnumerator GetEnumerator()  
		{
			return new ZipEntryEnumerator(this);
		}

		public void Remove(ZipEntry value) 
		{
			List.Remove(value);
		}
	

		/// <summary>
		/// Wraps the collection's untyped enumerator; each member forwards to it, and Current casts
		/// the item to ZipEntry.
		/// </summary>
		public class ZipEntryEnumerator : object, IEnumerator 
		{
			private IEnumerator baseEnumerator;
			/// <summary>
			/// Holding the collection as IEnumerable makes the call reach CollectionBase's
			/// enumerator rather than the typed GetEnumerator, which would build another
			/// ZipEntryEnumerator and recurse.
			/// </summary>
			private IEnumerable temp;

			public ZipEntryEnumerator(ZipEntryCollection mappings) 
			{
				this.temp = ((IEnumerable)(mappings));
				this.baseEnumerator = temp.GetEnumerator();
			}

			public ZipEntry Current 
			{
				get 
				{
					return ((ZipEntry)(baseEnumerator.Current));
				}
			}

			object IEnumerator.Current 
			{
				get 
				{
					return baseEnumerator.Current;
				}
			}

			public bool MoveNext() 
			{
				return baseEnumerator.MoveNext();
			}

			bool IEnumerator.MoveNext() 
			{
				return baseEnumerator.MoveNext();
			}

			public void Reset() 
			{
				baseEnumerator.Reset();
			}

			void IEnumerator.Reset() 
			{
				baseEnumerator.Reset();
			}
		}
	}
}
