using System;
using System.Collections;

namespace solmerel.NET.Resources.Localizing
{
	/// <summary>
	/// Helper-Collection-Class for the list of all types,
	/// that have been already exported to the xml file.
	/// </summary>
	public class ExcludeList : System.Collections.ReadOnlyCollectionBase
	{
		public Type this[int index]
		{
			get
			{
				return (Type)InnerList[index];
			}
		}

		/// <summary>
		/// Duplicates are not rejected.
		/// </summary>
		public void Add(System.Type type)
		{
			InnerList.Add(type);
		}

		/// <summary>
		/// A type counts as contained when it or any of its base types was added, e.g. adding
		/// Control makes Button contained. type must not be null.
		/// </summary>
		public bool Contains(System.Type type)
		{
			// prüft nur, ob der Typ selbst bereits vorhanden ist, 
			// erst später wird der base type geprüft.
			bool isContained = InnerList.Contains(type);
			if(false == isContained)
			{
				System.Type aType = type.BaseType;
				// wenn true, der typ ist enthalten, nicht weiter prüfen, 
				// do not check any further
				while(false == isContained && null != aType)
				{
					// jetzt erst den base-type prüfen
					isContained = InnerList.Contains(aType);
					if(false == isContained)
					{
						aType = aType.BaseType;
					}
				}
			}
			return isContained;
		}
	}
}
