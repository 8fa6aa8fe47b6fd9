namespace solmerel.NET.Resources.Localizing
{
	using System;
	using System.Collections;

	public class CollectionTargetList : ReadOnlyCollectionBase
	{
		public CollectionTarget this[int index] {
			get { return (CollectionTarget)InnerList[index]; }
		}

		public void Add(CollectionTarget target) {
			InnerList.Add(target);
		}

		/// <summary>
		/// True as soon as a stored target is the type (or, unless exact, one of its base types).
		/// </summary>
		public bool Contains(Type type) {
			return ((ArrayList)GetTargets(type)).Count > 0;
		}

		/// <summary>
		/// The stored targets that apply to the type, in the order they were added.
		/// </summary>
		public IEnumerable GetTargets(Type type) {
			ArrayList targets = new ArrayList();
			foreach (CollectionTarget target in InnerList) {
				if (Localizer.IsTargetType(target.Type, type, target.ExactType))
					targets.Add(target);
			}

			return targets;
		}
	}
}
