using System;
using System.Collections;

namespace NorveBex.Templates.StyleSheets {
	/// <summary>
	/// StyleSheetCollection contains a list of StyleSheet.
	/// </summary>
	public class StyleSheetCollection : CollectionBase {
		/// <summary>
		/// Default constructor.
		/// </summary>
		public StyleSheetCollection() {
		}

		/// <summary>
		/// Insert an object into StyleSheetCollection.
		/// </summary>
		/// <param name="value">An StyleSheet object to be inserted into the collection.</param>
		/// <returns>The index of object insereted.</returns>
		public int Add(StyleSheet value) {
			return List.Add(value);
		}

		/// <summary>
		/// Determine whether a specific value on StyleSheetCollection.
		/// </summary>
		/// <param name="value">An StyleSheet object to be searched into the collection.</param>
		/// <returns>True if exists found; false otherwise.</returns>
		public bool Contains(StyleSheet value) {
			return List.Contains(value);
		}

		/// <summary>
		/// Determine the index of a specific value.
		/// </summary>
		/// <param name="value">An StyleSheet value to be searched into a collection.</param>
		/// <returns>The index of the value if found; -1 otherwise.</returns>
		public int IndexOf(StyleSheet value) {
			return List.IndexOf(value);
		}

		/// <summary>
		/// Remove a specific value.
		/// </summary>
		/// <param name="value">A StyleSheet object to be removed from the collection.</param>
		public void Remove(StyleSheet value) {
			List.Remove(value);
		}

		public StyleSheetCollectionEnumerator GetEnumerator() {
			return new StyleSheetCollectionEnumerator(this);
		}
		
		/// <summary>
		/// Returns a type-safe StyleSheet.
		/// </summary>
		public StyleSheet this[int index] {
			get { return (StyleSheet)List[index]; }
			set { List[index] = value; }
		}

		/// <summary>
		/// Insert an object into the list on the specific location.
		/// </summary>
		/// <param name="index">Location index.</param>
		/// <param name="value">A StyleSheet value to be inserted into the collection.</param>
		public void Insert(int index, StyleSheet value) {
			List.Insert(index, value);
		}

		/// <summary>
		/// Custom Enumerator on StyleSheetCollection.
		/// Only support Current and MoveNext to enumerate all object item on StyleSheetCollection object.
		/// </summary>
		public class StyleSheetCollectionEnumerator : IEnumerator {
			private int _index;
			private StyleSheet _currentElement;
			private StyleSheetCollection _collection;

			/// <summary>
			/// Internal Constructor.
			/// </summary>
			/// <param name="collection">Object to be enumerated.</param>
			internal StyleSheetCollectionEnumerator(StyleSheetCollection collection) {
				_index = -1;
				_collection = collection;
			}

			/// <summary>
			/// Get StyleSheet object in the current index.
			/// </summary>
			public StyleSheet Current {
				get {
					// Throws both before the first MoveNext and after the end has been passed.
					if (_index == -1 || _index >= _collection.Count ) {
						throw(new IndexOutOfRangeException("Enumerator not started."));
					}
				
					return _currentElement;				
				}
			}

			object IEnumerator.Current {
				get {
					if (_index == -1 || _index >= _collection.Count ) {
						throw(new IndexOutOfRangeException("Enumerator not started."));
					}
				
					return _currentElement;					
				}
			}

			/// <summary>
			/// Reset to begin position.
			/// </summary>
			public void Reset() { 
				_index = -1;
				_currentElement = null;
			}

			/// <summary>
			/// Move to next object.
			/// </summary>
			/// <returns>True if found; false otherwise.</returns>
			public bool MoveNext() {
				// Once at the end, the index is pinned to Count so further calls keep returning
				// false and Current keeps throwing.
				if (_index < _collection.Count - 1) {
					_index++;
					// Reads through the indexer, so changes to the collection during enumeration
					// are not detected.
					_currentElement = _collection[_index];
					return true;
				} else {
					_index = _collection.Count;
				}
				return false;
			}
		}
	}
}
