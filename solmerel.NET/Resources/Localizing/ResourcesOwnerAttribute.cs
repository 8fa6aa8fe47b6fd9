using System;

namespace solmerel.NET.Resources.Localizing
{
	/// <summary>
	/// Names the type whose resources the Localizer reads for the marked control
	/// (e.g. the designer class that holds the control's texts).
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public class ResourcesOwnerAttribute : Attribute
	{
		private readonly Type m_type;

		public ResourcesOwnerAttribute(Type type)
		{
			m_type = type;
		}

		public Type Type
		{
			get{ return m_type; }
		}
	}
}
