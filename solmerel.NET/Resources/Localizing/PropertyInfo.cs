using System.Reflection;

namespace solmerel.NET.Resources.Localizing
{
	/// <summary>
	/// Name and binding flags of a property that the Localizer looks up by reflection.
	/// </summary>
	public class PropertyInfo
	{
		private readonly string m_name;
		private readonly BindingFlags m_bindingFlags;

		public PropertyInfo(string name, BindingFlags bindingFlags)
		{
			m_name = name;
			m_bindingFlags = bindingFlags;
		}

		public string Name
		{
			get{ return m_name; }
		}

		public BindingFlags BindingFlags
		{
			get{ return m_bindingFlags; }
		}
	}
}
