using System;

namespace solmerel.NET.Resources.Localizing
{
	/// <summary>
	/// A control type (exactly, or with its subclasses) whose given string properties are
	/// localized, each under the key "&lt;name&gt;.&lt;property&gt;".
	/// </summary>
	public class Target
	{
		private readonly Type m_type;
		private readonly PropertyInfo[] m_propertyInfos;
		private readonly bool m_exactType;

		public Target(Type type, PropertyInfo[] propertyInfos, bool exactType)
		{
			m_type = type;
			m_propertyInfos = propertyInfos;
			m_exactType = exactType;
		}

		public Type Type
		{
			get{ return m_type; }
		}

		public PropertyInfo[] PropertyInfos
		{
			get{ return m_propertyInfos; }
		}

		public bool ExactType
		{
			get{ return m_exactType; }
		}
	}
}
