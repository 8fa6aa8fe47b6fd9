#region Using Directives

using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

using NorveBex.Core;

#endregion
namespace NorveBex.Data.UserData{
	#region UserProfileColl Singelton Class
	/// <summary>
	/// Collection of all user profiles.
	/// </summary>
	[Serializable]
	public class UserProfileColl : System.Collections.CollectionBase{
		#region Class Members

		private byte nextPlayerID;
		private static object	syncRoot=new object();
		private static volatile UserProfileColl userProfileColl;
		private static volatile UserProfile activeUserProfile;
		#endregion
		#region Class Constructor
		/// <summary>
		/// Initializes a new instance of the profile collection.
		/// </summary>
		private UserProfileColl(){}
		#endregion
		#region Standard Collection Methods
		/// <summary>
		/// Gets or sets the profile at the given position.
		/// </summary>
		public UserProfile this[byte key]{
			// The byte index limits access to the first 256 positions; a position past the count
			// throws from the underlying list.
			get{return (UserProfile)this.List[key];}
			set{this.List[key]=value;}
		}
		/// <summary>
		/// Adds a new profile to the collection and makes it the active one.
		/// </summary>
		/// <param name="userProfile">New profile.</param>
		public void Add(UserProfile userProfile){
			List.Add(userProfile);
			// Every added profile becomes the active one, replacing any earlier selection.
			activeUserProfile = userProfile;
		}
		//if the removed profile is the active one, no profile is active afterwards
		public void Remove(UserProfile userProfile){
			// Clearing the active profile before removal keeps Current from pointing at a profile
			// whose folders are about to be deleted.
			if(activeUserProfile != null && activeUserProfile.Equals(userProfile)){
				activeUserProfile = null;
			}
			List.Remove(userProfile);
			// An empty folder name deletes the record, output and whole profile folder
			// recursively, and skips recreating the working folders.
			userProfile.DeleteFolders(String.Empty,true);
			userProfile = null;
		}
		/// <summary>
		/// Inserts a new profile into the collection.
		/// </summary>
		/// <param name="index">Position to insert the item.</param>
		/// <param name="userProfile">New profile.</param>
		public void Insert(int index,UserProfile userProfile){
			List.Insert(index, userProfile);
		}
		/// <summary>
		/// Returns whether an item exists in the collection.
		/// </summary>
		/// <param name="userProfile">Existing profile.</param>
		/// <returns>True if the profile is found else false.</returns>
		public bool Contains(UserProfile userProfile){return List.Contains(userProfile);}
		/// <summary>
		/// Returns whether a profile with the given data exists in the collection.
		/// </summary>
		/// <param name="name">User name.</param>
		/// <param name="profileName">Profile name.</param>
		/// <param name="eMail">E-mail address.</param>
		/// <returns>True if the profile is found else false.</returns>
		public bool Contains(string name,string profileName,string eMail){
			foreach(UserProfile userProfile in List)
				if(userProfile.Info.UserName.Equals(name) && userProfile.Info.ProfileName.Equals(profileName) && userProfile.Info.eMailadd.Equals(eMail))
					return true;
			return false;
		}

		/// <summary>
		/// Returns the position of the item in the collection.
		/// </summary>
		/// <param name="userProfile">Item to be searched in the collection.</param>
		public int IndexOf(UserProfile userProfile){return List.IndexOf(userProfile);}

		/// <summary>
		/// Sorting relies on the stored profiles being comparable; the list is sorted in place.
		/// </summary>
		public void Sort(){this.InnerList.Sort();}

		//internal unique-id-check
		private bool Contains(int profileID){
			// A leftover folder named after an ID counts as taken even when no loaded profile uses
			// it, so a new profile never reuses another profile's files.
			if(Directory.Exists(ProfilesPath + profileID))return true;
			foreach(UserProfile userProf in this)
				if(userProf.Info.ID == profileID)return true;
			return false;
		}

		//create new id
		public byte CreateProfileID(){
			// The search always restarts at 0, so the lowest free ID is returned and gaps left by
			// removed profiles are filled first.
			nextPlayerID = 0;
			// Reaching 255 throws before that value is tried, so at most IDs 0 to 254 are ever
			// handed out.
			while(Contains(nextPlayerID))
				if(++nextPlayerID == byte.MaxValue)throw new ProfilesMaximumException();
			return nextPlayerID;
		}
		#endregion
		#region Properties
		public static string ProfilesPath{
			get{
				// Reading the path creates the folder if missing, so callers can write into it
				// straight away.
				if(!Directory.Exists(profilesPath))Directory.CreateDirectory(profilesPath);
				return profilesPath;
			}
		}
		private static string profilesPath{
			get{return Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData )
						  + Path.DirectorySeparatorChar + "NorveBex" + Path.DirectorySeparatorChar;}
		}

		public static  UserProfileColl GetInstance{
			get
			{
				// Double-checked locking: the outer test avoids the lock once created, and the
				// inner test stops two threads from both creating an instance.
				if(userProfileColl == null)
				{
					lock(syncRoot)
					{
						if(userProfileColl == null)
							userProfileColl = new UserProfileColl();
					}
				}
				return userProfileColl;
			}
		}
		/// <summary>
		/// Static, so the active profile is shared across the application rather than held per
		/// collection.
		/// </summary>
		public static UserProfile Current{
			get{return activeUserProfile;}
			set{activeUserProfile = value;}
		}

		#endregion
	}
	#endregion
	#region ProfilesMaximumException
	/// <summary>
	/// Exception, if all available ID are used
	/// </summary>
	public class ProfilesMaximumException : System.ApplicationException{
		#region Class Members
		private string messageCaption;
		#endregion
		#region Properties
		public string MessageCaption{
			get{return this.messageCaption;}
		}
		#endregion
		#region Constructors
		public ProfilesMaximumException()
			:base("Die maximale Anzahl an Profilen wurde erreicht!"){
			// Caption for a message box, kept apart from the exception message.
			this.messageCaption = "Maximale Profilanzahl";
		}
		#endregion
	}
	#endregion
}
