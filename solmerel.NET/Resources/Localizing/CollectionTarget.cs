using System;

namespace solmerel.NET.Resources.Localizing
{
	/// <summary>
	/// An owner type (e.g. ListView) whose collection property (Columns) holds items
	/// (ColumnHeader) whose property (Text) is localized.
	/// </summary>
	public class CollectionTarget
	{
		private readonly Type m_type;
		private readonly PropertyInfo m_collectionProperty;
		private readonly Type m_collectionObjectType;
		private readonly PropertyInfo m_collectionObjectProperty;
		private readonly bool m_exactType;

		/// <summary>
		/// The arguments are stored as given, nulls included. Nothing checks that the properties
		/// belong to the types beside them.
		/// </summary>
		public CollectionTarget(Type type, PropertyInfo collectionProperty, Type collectionObjectType,
			PropertyInfo collectionObjectProperty, bool exactType)
		{
			m_type = type;
			m_collectionProperty = collectionProperty;
			m_collectionObjectType = collectionObjectType;
			m_collectionObjectProperty = collectionObjectProperty;
			m_exactType = exactType;
		}

		public Type Type
		{
			get{ return m_type; }
		}

		public PropertyInfo CollectionProperty
		{
			get{ return m_collectionProperty; }
		}

		public Type CollectionObjectType
		{
			get{ return m_collectionObjectType; }
		}

		public PropertyInfo CollectionObjectProperty
		{
			get{ return m_collectionObjectProperty; }
		}

		public bool ExactType
		{
			get{ return m_exactType; }
		}
	}
}
