#region Using Directives

using System;

#endregion

namespace solmerel.NET.Serialisation.AltSerialize
{
	#region PermanentTypes

	/// <summary>
	/// Anwendungsindependente Typkonstanten.
	/// </summary>
	/// <remarks>
	/// Die internen UniqueIDs sowie die den UniqueIDs zugeordneten
	/// Typesindizes müssen permanent sein. Die '20000' Nummernstelle
	/// ist dabei als Prefix fest vergeben. An den nachfolgenden drei
	/// Nummernstellen kann hier nach Bedarf gearbeitet werden,
	/// unter der Voraussetzung, dass die '000'-'300'-Einträge im
	/// TypesBase-Objekt der Anwendungsinstanz identisch sind.
	/// </remarks>
	internal sealed class PermanentTypes : TypeID
	{
	
		internal PermanentTypes() { }
		
		/// <summary>
		/// Casting the id to ValueType makes the call bind to the base indexer instead of recursing
		/// into this int indexer.
		/// </summary>
		public new Type this[int ID]
		{
			get
			{
				return this[(ValueType)ID];
			}
		}
		/// <summary>
		/// Unboxing to Int32 succeeds for ids added through AddType below, which boxes them as
		/// Int32.
		/// </summary>
		public new Int32 this[Type Type]
		{
			get
			{
				return (Int32)base[Type];
			}
		}
		
		//hide base method
		public new bool Contains(Int32 id)
		{
			return base.Contains((ValueType)id);
		}
    	
		//hide base method
		public new void AddType(Type objectType, Int32 hashId)
		{
			base.AddType(objectType, (ValueType)hashId);
		}
	}
	#endregion
    
}
