/*
 * Reads and writes whole objects to files in the AltSerialize binary format, optionally through a
 * CryptoProvider, and gives ISerializable constructors lookup helpers with default values. A saved
 * file is marked read-only after a successful write. Both entry points report errors through
 * ErrorMessages and the XML error log instead of throwing, and signal failure only by returning
 * false. The static constructor registers permanent type IDs from the assembly holding the user
 * data types before any serialization runs.
 */
namespace NorveBex.Data
{
	using System;
	using System.IO;
	using System.Collections;
	using System.Drawing.Imaging;
	using System.Runtime.Serialization;
	using System.Reflection;

	using solmerel.NET.Serialisation.AltSerialize;

	using NorveBex.Core;
	using NorveBex.Core.Resources;
	using NorveBex.Data.UserData;

	public abstract class Serializer
	{
		private const int READ_BUFFER = 4096;

		static Serializer()
		{
			// Covers types in that assembly such as ActivationData and TemplateData, whose
			// PermanentTypeIDAttribute takes its number from SerializionObjects.
			solmerel.NET.Serialisation.AltSerialize.Serializer.ChachePermanentTypeIDs(typeof(NorveBex.Data.UserData.UserProfile).Assembly);
		}

		public static bool Serialize(string path, object data, bool encrypt)
		{
			bool ret = false;

			try
			{
				// creating serialized binary buffer
				byte[] serObj = solmerel.NET.Serialisation.AltSerialize.Serializer.Serialize(data);

				if (encrypt)
				{
					using (MemoryStream ms = new MemoryStream(serObj))
					{
						using (CryptoProvider prov = new CryptoProvider(128))
						{
							// In the encrypted branch, success depends only on the provider's
							// result; the unencrypted branch below sets ret itself.
							if (prov.Crypt(true, false, ms, path))
							{
								ret = true;
							}
						}
					}
				}
				else
				{
					if (File.Exists(path))
					{
						// A previous save leaves the file read-only, and FileMode.Create would
						// fail on it, so the attribute is cleared first.
						File.SetAttributes(path, FileAttributes.Normal);
					}

					using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
					{
						using (MemoryStream ms = new MemoryStream(serObj))
						{
							byte[] inBuffer = new byte[READ_BUFFER];
							int read;
						
							// Copies the serialized buffer into the file in 4096-byte chunks.
							while ((read = ms.Read(inBuffer, 0, inBuffer.Length)) > 0)
							{
								fs.Write(inBuffer, 0, read);
							}
						}

						ret = true;
					}
				}

				if (ret)
				{
					// Applied only after a successful write, which is why the next unencrypted
					// save has to clear it.
					File.SetAttributes(path, FileAttributes.ReadOnly);
				}
			}
			catch (AltSerializeException ex)
			{
				handleAltSerializeException(ex, "Serialize.01");
			}
			catch (Exception ex)
			{
				ErrorMessages.Show_UnusualException(ex);
				XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
			}

			return ret;
		}
		
		public static bool DeSerialize(string path, out object data, bool decrypt)
		{
			bool ret = false;

			data = null;

			try
			{
				// data stays null and false is returned unless both the read and the
				// deserialization succeed.
				if (decrypt)
				{
					using (MemoryStream ms = new MemoryStream())
					{
						using (CryptoProvider prov = new CryptoProvider(128))
						{
							if (prov.Crypt(false, true, path, ms))
							{
								data = solmerel.NET.Serialisation.AltSerialize.Serializer.Deserialize(ms.GetBuffer());
								ms.Close();
								ret = true;
							}
						}
					}
				}
				else
				{
					using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
					{
						using (MemoryStream ms = new MemoryStream())
						{
							byte[] inBuffer = new byte[READ_BUFFER];
							int read;
						
							while ((read = fs.Read(inBuffer, 0, inBuffer.Length)) > 0)
							{
								ms.Write(inBuffer, 0, read);
							}

							data = solmerel.NET.Serialisation.AltSerialize.Serializer.Deserialize(ms.GetBuffer());
						}

						ret = true;
					}
				}
			}
			catch (MissingCachedItemException ex)
			{
				handleChachedItemException(ex);
			}
			catch (MissingCachedTypeItemException ex)
			{
				handleChachedItemException(ex);
			}
			catch (MissingPermanentCachedTypeItemException ex)
			{
				handleChachedItemException(ex);
			}
			catch (AltSerializeException ex)
			{
				handleAltSerializeException(ex, "Serialize.02");
			}
			catch (Exception ex)
			{
				ErrorMessages.Show_UnusualException(ex);
				XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
			}

			return ret;
		}

		#region handle AltSerializeExceptions

		/// <summary>
		/// Only cache IDs below 16000 produce a message. For higher IDs the failure is silent, and
		/// DeSerialize just returns false.
		/// </summary>
		private static void handleChachedItemException(MissingCachedItemExceptionBase ex)
		{
			if (ex.CacheID < 16000)
			{
				handleAltSerializeException(ex, "Serialize.02");
			}
		}

		private static void handleAltSerializeException(AltSerializeException ex, string resourceKey)
		{
			ErrorMessages.Show_SerialisationException(LanguageResources.GetString(resourceKey), ex.ToString());
			XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
		}
		#endregion

		/// <summary>
		/// Scans the entries linearly by name. Returns null both when the name is absent and when
		/// the stored value is null.
		/// </summary>
		private static object findSerializedItem(SerializationInfo Info, string Item)
		{
			SerializationInfoEnumerator et = Info.GetEnumerator();

			while (et.MoveNext())
			{
				if (et.Name == Item)
				{
					return et.Value;
				}
			}

			return null;
		}

		public static object GetSerializedItemUnsave(SerializationInfo Info, string Item)
		{
			return findSerializedItem(Info, Item);
		}

		/// <summary>
		/// A stored null cannot be told apart from a missing entry, so both yield DefaultValue. For
		/// example, a stream lacking key "3" gives ActivationData an empty Ticket.
		/// </summary>
		public static object GetSerializedItem(SerializationInfo Info, string Item, object DefaultValue)
		{
			object data = findSerializedItem(Info, Item);

			if (data != null)
			{
				return data;
			}

			return DefaultValue;
		}

		/// <summary>
		/// Any class implementing IDictionary passes. Other classes must implement an interface
		/// named ISerializable, matched ignoring case. Value types and interfaces are rejected, and
		/// the reported parameter name is read by reflection.
		/// </summary>
		private static void checkTargetType(Type TargetType)
		{
			// check only hashtables and user-serializable classes, we don't 
			// care for simple reference types
			if (!TargetType.IsClass)
			{
				throw new ArgumentException("Only class types are allowed!", MethodBase.GetCurrentMethod().GetParameters()[0].Name);
			}

			if (TargetType.GetInterface("System.Collections.IDictionary") != null)
			{
				return;
			}

			if (TargetType != typeof(Hashtable) && TargetType.GetInterface("ISerializable", true) == null)
			{
				throw new ArgumentException("Class must implement ISerializable interface!", MethodBase.GetCurrentMethod().GetParameters()[0].Name);
			}
		}

		public static object GetSerializedItem(SerializationInfo Info, string Item, Type TargetType)
		{
			// performing some checks to avoid errors
			checkTargetType(TargetType);

			object data = findSerializedItem(Info, Item);

			if (data != null)
			{
				return data;
			}
			
			// create a default instancte
			return TargetType.Assembly.CreateInstance(TargetType.FullName);
		}
	}
}
