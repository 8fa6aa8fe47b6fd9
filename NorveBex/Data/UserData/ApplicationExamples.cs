#region Using Directives

using System;
using System.Collections;
using System.Xml.Serialization;

using NorveBex.Core;

using solmerel.NET.Serialisation.AltSerialize;
#endregion
namespace NorveBex.Data.UserData{
	#region ApplicationExamples
	/// <summary>
	/// Collection of application examples.
	/// </summary>
	[Serializable, PermanentTypeID(2)]
	public class ApplicationExamples : CollectionBase{

		#region Standard Collection Methods
		/// <summary>
		/// Adds a new example to the collection.
		/// </summary>
		/// <param name="AppPart">New example.</param>
		public void Add(ApplicationExample AppPart){List.Add(AppPart);}
		/// <summary>
		/// Gets or sets the example at the given position.
		/// </summary>
		public ApplicationExample this[int Index]
		{
			get{return (ApplicationExample)this.List[Index];}
			set
			{
				// The exact type is required, so subclasses of ApplicationExample are rejected
				// too; a null value throws on GetType.
				if(!value.GetType().Equals(typeof(ApplicationExample)))
					throw new System.Exception("Wert kann nicht zu ApplicationExample konvertiert werden!");
				this.List[Index] = value;
			}
		}
		#endregion
	}
	#endregion
}
