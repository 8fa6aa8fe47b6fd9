/*
 * Licence record of e-mail, serial number, activation type and ticket, stored by ProgramActivator
 * through Serializer. Values are read-only after construction. The shared Empty instance, built
 * without an activation array, is the no-licence marker that ProgramActivator compares by
 * reference.
 */
namespace NorveBex.Data.UserData
{
	using System;
	using System.Runtime.Serialization;

	using NorveBex.Core;
	using NorveBex.SerialisationItems;

	[Serializable]
	[solmerel.NET.Serialisation.AltSerialize.PermanentTypeIDAttribute((int)SerializionObjects.ActivationData)]
	public class ActivationData : ISerializable
	{
		private string eMail;
		private string serialNumber;
		private ActivcationType activcationType;
		private string ticket;

		[NonSerialized]
		public static readonly ActivationData Empty;

		public string EMail
		{
			get { return eMail; }
		}
		public string SerialNumber
		{
			get { return serialNumber; }
		}
		public ActivcationType ActivcationType
		{
			get { return activcationType; }
		}
		public string Ticket
		{
			get { return ticket; }
		}

		static ActivationData()
		{
			Empty = new ActivationData(string.Empty, string.Empty, null);
		}

		/// <summary>
		/// A null array gives Undefined and an empty ticket. Otherwise element 0 is parsed as a
		/// byte and cast to ActivcationType, and element 1 becomes the ticket, so the array needs
		/// at least two entries. For example, {"2", "t"} gives type value 2 and ticket "t".
		/// </summary>
		public ActivationData(string eMail, string serialNumber, string[] activationData)
		{
			this.eMail = eMail;
			this.serialNumber = serialNumber;

			if (activationData == null)
			{
				this.activcationType = ActivcationType.Undefined;
				this.ticket = string.Empty;

				return;
			}

			this.activcationType = (ActivcationType)byte.Parse(activationData[0]);
			this.ticket = activationData[1];
		}

		/// <summary>
		/// Keys are the ActivationDataItems byte values as decimal strings, "0" for EMail through
		/// "3" for Ticket. Missing entries fall back to empty strings and Undefined.
		/// </summary>
		public ActivationData(SerializationInfo info, StreamingContext context)
		{
			this.eMail = (string)Serializer.GetSerializedItem(info, ((byte)ActivationDataItems.EMail).ToString(), string.Empty);
			this.serialNumber = (string)Serializer.GetSerializedItem(info, ((byte)ActivationDataItems.SerialNumber).ToString(), string.Empty);
			this.activcationType = (ActivcationType)Serializer.GetSerializedItem(info, ((byte)ActivationDataItems.ActivcationType).ToString(), ActivcationType.Undefined);
			this.ticket = (string)Serializer.GetSerializedItem(info, ((byte)ActivationDataItems.Ticket).ToString(), string.Empty);
		}

		#region ISerializable Members

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			info.AddValue(((byte)ActivationDataItems.EMail).ToString(), this.eMail);
			info.AddValue(((byte)ActivationDataItems.SerialNumber).ToString(), this.serialNumber);
			// The type is written as its byte value.
			info.AddValue(((byte)ActivationDataItems.ActivcationType).ToString(), (byte)this.activcationType);
			info.AddValue(((byte)ActivationDataItems.Ticket).ToString(), this.ticket);
		}

		#endregion
	}
}
