namespace solmerel.NET.Resources.Localizing
{
	using System;
	using System.Collections;

	/// <summary>
	/// The fields of an owner control, grouped by field type.
	/// </summary>
	public class FieldInfoCollection : DictionaryBase
	{
		/// <summary>
		/// The FieldInfos collected for the type.
		/// </summary>
		public ArrayList this[Type type] {
			get { return (ArrayList)Dictionary[type]; }
		}

		public void Add(Type type, ArrayList fieldInfos) {
			Dictionary.Add(type, fieldInfos);
		}

		public bool Contains(Type type) {
			return Dictionary.Contains(type);
		}
	}
}
