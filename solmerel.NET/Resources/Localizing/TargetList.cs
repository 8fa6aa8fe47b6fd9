/*
 * Indexed list of Target entries, filled through Add, that can be asked whether a type matches any
 * entry.
 */
namespace solmerel.NET.Resources.Localizing
{
	using System;
	using System.Collections;

	public class TargetList : ReadOnlyCollectionBase
	{
		public Target this[int index] {
			get { return (Target)InnerList[index]; }
		}
		
		public void Add(Target type) {
			InnerList.Add(type);
		}	

		public bool Contains(Type type) {
			// Stops at the first match and returns false when the list is empty.
			foreach (Target target in InnerList) {
				if (Localizer.IsTargetType(type, target.Type, target.ExactType))
					return true;
			}

			return false;
		}
	}
}
