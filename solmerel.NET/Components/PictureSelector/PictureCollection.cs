using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;

namespace solmerel.NET.Components.PictureSelector {
	/// <summary>
	/// The class managing pictures.
	/// </summary>
	public class PictureCollection: IList {
		private PictureCollection.PictureAddedEventHandler pictureAddedEventHandler;
		private PictureCollection.PictureRemovedEventHandler pictureRemovedEventHandler;
		private PictureSelector owner;
		/// <summary>
		/// Raises when any picture is added.
		/// </summary>
		internal event PictureCollection.PictureAddedEventHandler PictureAdded
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { pictureAddedEventHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { pictureAddedEventHandler -= value; }
		}
		/// <summary>
		/// Raises when any picture is removed.
		/// </summary>
		internal event PictureCollection.PictureRemovedEventHandler PictureRemoved
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { pictureRemovedEventHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { pictureRemovedEventHandler -= value; }
		}
		/// <summary>
		/// Gets the number of pictures in collection.
		/// </summary>
		public int Count { get { return owner.Controls.Count; } }
		/// <summary>
		/// Gets true if a collection is read only, otherwise false.
		/// </summary>
		public bool IsReadOnly { get { return false; } }
		private bool addRangeInProgress = false;
		public PictureCollection(PictureSelector owner) {
			if (owner == null) {
				throw new ArgumentNullException("owner");
			}
			this.owner = owner;
		}
		/// <summary>
		/// The indexer.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns>Specified picture.</returns>
		public virtual Picture this[int index] {
			// The cast fails if the owner holds a control that is not a Picture.
			get { return (Picture)owner.Controls[index]; }
			set {
				// A negative index is not caught here; it fails in the getter on the next step
				// instead.
				if (index > Count - 1) {
					throw new InvalidOperationException("index");
				}
				if (value == null) {
					throw new ArgumentNullException("value");
				}
				// The old picture is removed first, raising PictureRemoved, and the new one is
				// then moved to the same index, so a replace signals one removal followed by one
				// addition.
				Picture pic = this[index];
				this.Remove(pic);
				owner.Controls.Add(value);
				owner.Controls.SetChildIndex(value, index);
				if (this.pictureAddedEventHandler != null)
				{
					this.pictureAddedEventHandler(this, EventArgs.Empty);

				}

			}
		}
		#region IList interface implementation
		object System.Collections.ICollection.SyncRoot { get { return this; } }
		bool System.Collections.ICollection.IsSynchronized { get { return false; } }
		void System.Collections.ICollection.CopyTo(Array dest, int index) { throw new NotImplementedException("Is not supported yet!"); }
		object System.Collections.IList.this[int index] {
			get { return this[index]; }
			set {
				if (!(value is Picture)) {
					throw new ArgumentException("value");
				}
				this[index] = (Picture)value;
			}
		}
		int System.Collections.IList.Add(object value) {
			if (value is Picture) {
				this.Add((Picture)value);
				// Returns the position after adding; a picture already present elsewhere reports
				// its first index.
				return this.IndexOf((Picture)value);
			}
			throw new ArgumentException("value");
		}
		void System.Collections.IList.Insert(int index, object value) { throw new NotSupportedException(); }
		/// <summary>
		/// Values that are not a Picture are ignored rather than rejected.
		/// </summary>
		void System.Collections.IList.Remove(object value) {
			if (value is Picture) {
				this.Remove((Picture)value);
			}
		}
		bool System.Collections.IList.Contains(object picture) { return (picture is Picture) && this.Contains((Picture)picture); }
		int System.Collections.IList.IndexOf(object picture) {

			if (picture is Picture) {
				return this.IndexOf((Picture)picture);
			}
			return -1;
		}
		bool System.Collections.IList.IsFixedSize { get { return false; } }
		#endregion
		/// <summary>
		/// Adds picture to a collection. Raises PictureAdded event.
		/// </summary>
		/// <param name="picture">The picture.</param>
		public void Add(Picture picture) {
			if (picture == null) {
				throw new ArgumentNullException("value");
			}
			owner.Controls.Add(picture);
			if (!addRangeInProgress && this.pictureAddedEventHandler != null) {
				this.pictureAddedEventHandler(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// Adds array of pictures to a collection. Raises PictureAdded event.
		/// </summary>
		/// <param name="pictures">The array of pictures.</param>
		public void AddRange(Picture[] pictures) {
			if (pictures == null) {
				throw new ArgumentNullException("pictures");
			}
			// While this flag is set, Add raises no event, so a range raises PictureAdded once
			// rather than once per picture.
			addRangeInProgress = true;
			int processed = 0;
			foreach (Picture pic in pictures) {
				// Clearing the flag just before the last picture lets that final Add raise the
				// single event; for an empty array no event is raised.
				if ((++processed) == pictures.Length) {
					addRangeInProgress = false;
				}
				this.Add(pic);
			}
			// Resets the flag even when the array was empty, so later single Adds raise events
			// again.
			addRangeInProgress = false;
		}
		/// <summary>
		/// Checks whether a collection contains specified picture.
		/// </summary>
		/// <param name="picture">The picture.</param>
		/// <returns>True if a collection contains specified picture, otherwise false.</returns>
		public bool Contains(Picture picture) {
			if (picture == null) {
				throw new ArgumentNullException("picture");
			}
			return this.IndexOf(picture) != -1;
		}
		/// <summary>
		/// The indexof.
		/// </summary>
		/// <param name="picture">The picture.</param>
		/// <returns>The index.</returns>
		public int IndexOf(Picture picture) {
			if (picture == null) {
				throw new ArgumentNullException("picture");
			}
			// Retrieve the number of elements stored in the collection instance.
			int Count = this.Count;
			// Iterate through the collection looking for match.
			for (int Index = 0; Index < Count; Index++) {
				// As the collection is typed, the current item can be safely cast to the picture type.
				if (this[Index] == picture) {
					// Return the current iteration count as the zero-based index into the collection.
					return Index;
				}
			}
			return -1;
		}
		/// <summary>
		/// Removes specified picture from a collection. Raises PictureRemoved event.
		/// </summary>
		/// <param name="value">The value.</param>
		public void Remove(Picture value) {
			// PictureRemoved is raised even when the picture was not in the collection.
			owner.Controls.Remove(value);
			if (this.pictureRemovedEventHandler != null) {
				this.pictureRemovedEventHandler(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// Removes picture at specified position. Raises PictureRemoved event.
		/// </summary>
		/// <param name="index">The index.</param>
		public void RemoveAt(int index) {
			owner.Controls.RemoveAt(index);
			if (this.pictureRemovedEventHandler != null) {
				this.pictureRemovedEventHandler(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// Clears a collection. Raises PictureRemoved event.
		/// </summary>
		public virtual void Clear() {
			// Raises a single PictureRemoved event for the whole clear, even when nothing was
			// removed.
			owner.Controls.Clear();
			if (this.pictureRemovedEventHandler != null) {
				this.pictureRemovedEventHandler(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// Returns picture collection enumerator.
		/// </summary>
		/// <returns>Picture collection enumerator.</returns>
		public IEnumerator GetEnumerator() {
			return new PictureCollection.PictureCollectionEnumerator(this);
		}
		/// <summary>
		/// Implements IEnumerator interface, used for iterating a collection.
		/// </summary>
		public class PictureCollectionEnumerator: IEnumerator {
			/// <summary>
			/// -1 means before the first element; Count means past the end.
			/// </summary>
			private int _index;
			private Picture _currentElement;
			private PictureCollection _collection;
			internal PictureCollectionEnumerator(PictureCollection collection) {
				_index = -1;
				_collection = collection;
			}
			/// <summary>
			/// The current picture in a collection.
			/// </summary>
			public Picture Current
			{
				get {
					// Also throws after the end is reached, or when the collection has shrunk
					// below the current position.
					if(_index == -1 || _index >= _collection.Count)
						throw new IndexOutOfRangeException("Enumerator not started.");
					return _currentElement;
				}
			}

			object IEnumerator.Current
			{
				get {
					if(_index == -1 || _index >= _collection.Count)
						throw new IndexOutOfRangeException("Enumerator not started.");
					return _currentElement;
				}
			}

			public void Reset() {
				_index = -1;
				_currentElement = null;
			}

			public bool MoveNext() {
				// Reads Count on every call, so pictures added or removed while enumerating change
				// what is visited; nothing detects the change.
				if (_index < _collection.Count - 1) {
					_index++;
					_currentElement = _collection[_index];
					return true;
				}
				// Parks the index at Count so Current throws until Reset is called.
				_index = _collection.Count;
				return false;
			} 
		}

		internal delegate void PictureAddedEventHandler(object sender, System.EventArgs e);

		internal delegate void PictureRemovedEventHandler(object sender, System.EventArgs e);
	}

}
