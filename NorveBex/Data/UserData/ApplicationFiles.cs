/*
 * Wraps an ApplicationPartColl and derives aggregate status from its parts: upload and online
 * state, counts, total length, and consistency of their Order values. Only the collection is
 * serialized, under the CollectionItems.Collection key "2". The play-time field is scratch storage
 * excluded from serialization.
 */
namespace NorveBex.Data.UserData
{
	using System;
	using System.Runtime.Serialization;
	using System.Windows.Forms;
	using NorveBex.Core;
	using NorveBex.Data;
	using NorveBex.SerialisationItems;

	[Serializable]
	[solmerel.NET.Serialisation.AltSerialize.PermanentTypeIDAttribute((int)SerializionObjects.ApplicationFiles)]
	public class ApplicationFiles:ISerializable
	{
		private ApplicationPartColl _Files;

		[NonSerialized]
		private int FilesPlayTime_CompleteLength;

		public ApplicationPartColl Files
		{
			get { return this._Files; }
			set { this._Files = value; }
		}
		/// <summary>
		/// True only for a non-empty collection in which every part has a non-zero ID and is
		/// flagged uploaded; an empty collection gives false.
		/// </summary>
		public bool IsUpladed
		{
			get
			{
				if (this._Files.Count > 0)
				{
					foreach (ApplicationPart AppStatus in this._Files.Values)
					{
						if ((AppStatus.ID == 0) || !AppStatus.Uploaded)
						{
							return false;
						}
					}
					return true;
				}
				return false;
			}
		}
		public bool IsOnline
		{
			get
			{
				if (this._Files.Count > 0)
				{
					foreach (ApplicationPart AppStatus in this._Files.Values)
					{
						if (!AppStatus.Online)
						{
							return false;
						}
					}
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Treats any ID above zero as uploaded, unlike IsUpladed, which also checks the Uploaded
		/// flag.
		/// </summary>
		public bool AnyUploadet
		{
			get
			{
				if (this._Files.Count > 0)
				{
					foreach (ApplicationPart AppStatus in this._Files.Values)
					{
						if (AppStatus.ID > 0)
						{
							return true;
						}
					}
				}
				return false;
			}
		}
		public byte CompressedFiles
		{
			get
			{
				byte b_Ret = 0;

				foreach (ApplicationPart AppStatus in this._Files.Values)
				{
					if (AppStatus.Compressed)
					{
						b_Ret++;
					}
				}
				return b_Ret;
			}
		}
		public byte UploadedFiles
		{
			get
			{
				byte b_Ret = 0;
				foreach (ApplicationPart AppStatus in this._Files.Values)
				{
					if (AppStatus.ID > 0)
					{
						b_Ret++;
					}
				}
				return b_Ret;
			}
		}
		/// <summary>
		/// Recomputes the sum of all part lengths on each read and stores it in the non-serialized
		/// field; an empty collection gives 0.
		/// </summary>
		public int FilesPlayTime
		{
			get
			{

				this.FilesPlayTime_CompleteLength = 0;

				if (this._Files.Count > 0)
				{
					foreach (ApplicationPart AppStatus in this._Files.Values)
					{
						this.FilesPlayTime_CompleteLength = this.FilesPlayTime_CompleteLength + AppStatus.Length;
					}
				}

				return FilesPlayTime_CompleteLength;
			}
		}

		/// <summary>
		/// True when a part with a different ID already uses this order value.
		/// </summary>
		private bool OrderExists(long ID, byte Order)
		{
			foreach (ApplicationPart AppStatus in this._Files)
			{
				if ((AppStatus.ID != ID) && (AppStatus.Order == Order))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True if some part holds NextOrder, or some part holds the last slot, Count - 1. For
		/// example, with orders 0, 1, 2 the part at 2 asks for 3, which is missing, but a part
		/// holds 2, so the check passes.
		/// </summary>
		private bool IsNextOrder(byte NextOrder)
		{
			foreach (ApplicationPart AppStatus in this._Files)
			{
				if ((AppStatus.Order == NextOrder) || (AppStatus.Order == (this._Files.Count - 1)))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Numbers the parts 0, 1, 2, ... in enumeration order.
		/// </summary>
		private void Reorder()
		{
			byte b_Ret = 0;
			foreach (ApplicationPart AppStatus in this._Files)
			{
				AppStatus.Order = b_Ret++;
			}
		}

		/// <summary>
		/// Renumbers everything once one part has an order past the last slot, a duplicate order,
		/// or no successor. For example, with orders 0, 2, 3 among three parts, the part at 3
		/// exceeds slot 2, so all parts become 0, 1, 2.
		/// </summary>
		public void CheckOrder()
		{
			foreach (ApplicationPart AppStatus in this._Files)
			{
				if ((AppStatus.Order  > (this._Files.Count - 1)) 
					|| OrderExists(AppStatus.ID, AppStatus.Order)
					||(!this.IsNextOrder((byte)(AppStatus.Order + 1))))
				{
					this.Reorder();
					break;
				}
			}
		}

		public ApplicationFiles()
		{
			this._Files = new ApplicationPartColl();
		}

		public ApplicationFiles(SerializationInfo info, StreamingContext context)
		{
			// The Type overload substitutes a new empty collection when the entry is missing.
			this._Files = (ApplicationPartColl)Serializer.GetSerializedItem(info, ((byte)CollectionItems.Collection).ToString(), 
				typeof(ApplicationPartColl));
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) 
		{			
			info.AddValue(((byte)CollectionItems.Collection).ToString(), this._Files);
		}
	}
}
