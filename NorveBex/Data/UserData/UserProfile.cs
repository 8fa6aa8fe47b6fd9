/*
 * Manages one user profile: its profile info, the recorded application parts, the deactivated apps
 * and the necessary user data, which are the only four values it serialises and writes to
 * UserData.cvo in its folder. That folder is ProfilesPath plus the profile ID; path properties
 * create their subfolders on each read if they are absent. The working directories, tmp for
 * recordings and resume\flv for output, are rebuilt by SetWorkingDirs rather than stored, so a
 * loaded profile needs SetWorkingDirs or the WorkingDir setter before its file methods run. The
 * query properties scan appCollection.Files and read each part's Length, Bytes and upload flags,
 * while the file methods delete, move or copy through FileAccessDialog and then update the
 * affected part.
 */
#region Using Directives

using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections;

using solmerel.NET.Common.Components;

using NorveBex.Core;
using solmerel.NET.Serialisation.AltSerialize;

using System.Runtime.Serialization;
#endregion
namespace NorveBex.Data.UserData{
	#region UserProfile
	/// <summary>
	/// Summary description for UserProfile.
	/// </summary>
	[Serializable, PermanentTypeID(12)]
	public sealed class UserProfile : ISerializable{

		#region Class-Members
		/// <summary>
		/// These four fields are readonly, so they are assigned only by the two constructors.
		/// </summary>
		private readonly ProfileInfo profileInfo;
		private readonly ApplicationFiles appCollection;
		private readonly ApplicationPartColl deactivatedApps;
		private readonly NesessaryUserData nesessaryData;

		/// <summary>
		/// GetObjectData does not write this either, so it stays null after deserialization until
		/// SetWorkingDirs or the setter runs.
		/// </summary>
		[NonSerialized]
		private WorkingDirectories workingDirs;
		/// <summary>
		/// Scratch field for processFolder; CompleteResumeBytes sets it back to null after the
		/// walk.
		/// </summary>
		private FileInfo completeBytesFileInfo;
		#endregion

		#region public methods
		public ProfileInfo Info{get{return profileInfo;}}
		public ApplicationFiles AppCollection{get{return appCollection;}}
		public ApplicationPartColl DeactivatedApps{get{return this.deactivatedApps;}}
		public NesessaryUserData NesessaryData{get{return nesessaryData;}}
		public WorkingDirectories WorkingDir {get{return workingDirs;}set{workingDirs = value;}}
		/// <summary>
		/// ProfilesPath ends in a separator, so ID 3 yields "...NorveBex" + separator + "3", with
		/// no trailing separator; callers therefore append subpaths that begin with a backslash.
		/// </summary>
		public string ProfilePath {get{return UserProfileColl.ProfilesPath + Info.ID.ToString();}}
		public string ResumePath {get{
			// Each read checks and, if needed, creates the folder, so reading the path property
			// has a side effect on disk.
			if(!Directory.Exists(ProfilePath + @"\resume\"))
				Directory.CreateDirectory(ProfilePath + @"\resume\");
			return ProfilePath + @"\resume\";
		}}
		public string EnclosuresPath {
			get{
				if(!Directory.Exists(ProfilePath + @"\resume\enclosures\"))
					Directory.CreateDirectory(ProfilePath + @"\resume\enclosures\");
				return ProfilePath + @"\resume\enclosures\";
			}
		}
		public string TemplatesPath {
			get{
				if(!Directory.Exists(ProfilePath + @"\templates\"))
					Directory.CreateDirectory(ProfilePath + @"\templates\");
				return ProfilePath + @"\templates\";
			}
		}
		public static string DefaultTemplatesPath {
			get{
				return string.Empty;
			}
		}
		//test if at least one video available
		public bool ApplicationsRecorded{
			get{
				foreach(ApplicationPart appFile in appCollection.Files)
					if(appFile.Length > 0)return true;
				return false;
			}
		}
		/// <summary>
		/// Return all frames
		/// </summary>
		public int CompleteFilePlayTime{
 			get{
				int length = 0;
 				// Adds up Length over every part, whatever its flags.
 				foreach(ApplicationPart appFile in this.appCollection.Files)length += appFile.Length;
 				return length;
			}
		}
		/// <summary>
		/// Returns all uploaded and compressed frames
		/// </summary>
		public int RenderedFilePlayTime{
			get{
				int length = 0;
				foreach(ApplicationPart appFile in this.appCollection.Files)
					length += appFile.Online || appFile.Compressed? appFile.Length:0;
				return length;
			}
		}
		/// <summary>
		/// size of all rendered videos
		/// </summary>
		public long CompleteRenderedVideoBytes{
			get{
				long length = 0;
				// Adds up Bytes over every part, whatever its flags.
				foreach(ApplicationPart appFile in this.appCollection.Files)length += appFile.Bytes;
				return length;
			}
		}
		/// <summary>
		/// Size of the Resume media data (images, audio, etc.)
		/// </summary>
		public long CompleteResumeBytes {
			get{
				long length = 0;
				// Walks the resume folder and its subfolders, including enclosures and flv, and
				// sums every file's size.
				this.processFolder(ResumePath, ref length);
				this.completeBytesFileInfo= null;
				return length;
			}
		}
		/// <summary>
		/// Depth-first walk: files in this folder are added first, then each subfolder is processed
		/// recursively; the running total is carried through the ref parameter.
		/// </summary>
		private void processFolder(string base_folder, ref long file_bytes){
			string[] files = Directory.GetFiles(base_folder);
			string[] subfolders = Directory.GetDirectories(base_folder);

			foreach(string fileName in files){
				this.completeBytesFileInfo = new FileInfo(fileName);
				file_bytes += this.completeBytesFileInfo.Length;
			}
			foreach(string folder in subfolders){
				this.processFolder(folder, ref file_bytes);
			}
		}
		/// <summary>
		/// size of all uploaded videos
		/// </summary>
		public long UploadedFileBytes {
 			get{
				long length = 0;
 				foreach(ApplicationPart appFile in this.appCollection.Files)
					length += appFile.Online? appFile.Bytes:0;
 				return length;
			}
		}
		/// <summary>
		/// test if file allready available
		/// </summary>
		/// <param name="ID">part ID</param>
		/// <returns>is part available</returns>
		public bool IsAvailable(long ID){
			// Stops at the first part with the given ID; ID 0 matches any part not yet uploaded.
			foreach(ApplicationPart part in appCollection.Files)
				if(part.ID == ID)return true;
			return false;
		}
		/// <summary>
		/// checks if all compressed files available
		/// </summary>
		/// <param name="Dir">file directory</param>
		/// <param name="FileTag">filetag (*.flv)</param>
		/// <returns>all files available</returns>
		public bool FilesAvailable(string Dir, string FileTag){
			// An empty collection gives false. Otherwise a single uncompressed part gives false,
			// as does any part that is not Online and has no file Dir + Name + FileTag; Online
			// parts need no local file. Dir is concatenated as-is, so it needs its trailing
			// separator.
			if(appCollection.Files.Count > 0){
				foreach(ApplicationPart part in appCollection.Files)
					if(part.Compressed == false || (!part.Online && !System.IO.File.Exists(Dir + part.Name + FileTag)))return false;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Checks only the first part whose ID matches and returns whether Dir + Name + FileTag
		/// exists; false when no part matches.
		/// </summary>
		public bool FileAvailable(long ID, string Dir, string FileTag){
			if(appCollection.Files == null)return false;
			foreach(ApplicationPart part in appCollection.Files)
				if(part.ID == ID)return System.IO.File.Exists(Dir + part.Name + FileTag);
			return false;
		}
		/// <summary>
		/// Same check, keyed by Name; with duplicate names only the first part is tested.
		/// </summary>
		public bool FileAvailable(string Name, string Dir, string FileTag){
			if(appCollection.Files == null)return false;
			foreach(ApplicationPart part in appCollection.Files)
				if(part.Name == Name)return System.IO.File.Exists(Dir + part.Name + FileTag);
			return false;
		}
		/// <summary>
		/// test if during recording was a compressed file generated
		/// </summary>
		public bool AnyRendered{
			get{
				foreach(ApplicationPart part in appCollection.Files)
					if(part.Compressed == true)return true;
				return false;
			}
		}
		/// <summary>
		/// Checks if all recorded files (length not 0) are rendered
		/// </summary>
		public bool AllRendered{
			get{
				// An empty collection gives false. Parts with Length 0 or Online set are skipped,
				// so only recorded, offline, uncompressed parts make this false.
				if(appCollection.Files.Count > 0){
					foreach(ApplicationPart part in appCollection.Files)
						if(part.Length != 0 && !part.Online && part.Compressed == false)return false;
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Count all files that are not rendered
		/// </summary>
		public byte FilesNotRendered{
			get{
				byte count = 0;
				foreach(ApplicationPart part in this.appCollection.Files)
					if(!part.Online && part.Compressed == false)count++;
				return count;
			}
		}
		/// <summary>
		/// test if all compressed files uploaded
		/// </summary>
		public bool AnyNotUploadet{
			get{
				// Any deactivated app alone makes this true, before any part is looked at.
				if(deactivatedApps.Count > 0)return true;
				foreach(ApplicationPart part in appCollection.Files)
					if(part.Compressed == true && part.Uploaded == false)return true;
				return false;
			}
		}
		/// <summary>
		/// count of not uploaded compressed files
		/// </summary>
		public byte FilesNotUploadet{
			get{
				byte count = 0;
				foreach(ApplicationPart part in appCollection.Files)
					if(part.ID == 0)count++;
				return count;
			}
		}
		/// <summary>
		/// count of uploaded compressed files
		/// that are not ready
		/// </summary>
		public byte FilesNotSynchronized{
			get{
				byte count = 0;
				foreach(ApplicationPart part in this.appCollection.Files)
					if(part.ID > 0 && part.Uploaded == false)count++;
				return count;
			}
		}
		#endregion
		#region Constructor + Serialize
		public UserProfile(ProfileInfo profileInfo){
			this.profileInfo = profileInfo;
			appCollection = new ApplicationFiles();
			this.nesessaryData = new NesessaryUserData();
			this.deactivatedApps = new ApplicationPartColl();
			// Creates the tmp and resume\flv folders for the new profile at once.
			SetWorkingDirs();
		}
		/// <summary>
		/// Used when deserialising; the third argument passes a Type rather than a value. Working
		/// directories are not set here.
		/// </summary>
		private UserProfile(SerializationInfo info, StreamingContext context){
			this.profileInfo = (ProfileInfo)Serializer.GetSerializedItem(info, 0.ToString(), typeof(ProfileInfo));
			this.appCollection = (ApplicationFiles)Serializer.GetSerializedItem(info, 1.ToString(), typeof(ApplicationFiles));
			this.nesessaryData = (NesessaryUserData)Serializer.GetSerializedItem(info, 2.ToString(), typeof(NesessaryUserData));
			this.deactivatedApps = (ApplicationPartColl)Serializer.GetSerializedItem(info, 3.ToString(), typeof(ApplicationPartColl));
		}
		#endregion

		#region file-handling methods
		/// <summary>
		/// Replaces workingDirs with a new object on every call. Errors are shown and logged but
		/// not rethrown, so after a failure workingDirs may lack some of its values.
		/// </summary>
		public void SetWorkingDirs(){
			try{
				this.workingDirs = new WorkingDirectories();
				workingDirs.RecordDirectory = this.ProfilePath + @"\tmp\";
				workingDirs.OutputDirectory = this.ProfilePath + @"\resume\flv\";
				if(!Directory.Exists(workingDirs.RecordDirectory))Directory.CreateDirectory(workingDirs.RecordDirectory);
				if(!Directory.Exists(workingDirs.OutputDirectory))Directory.CreateDirectory(workingDirs.OutputDirectory);
				this.workingDirs.DirectoryInfo = new DirectoryInfo(ProfilePath);
			}catch(Exception ex){
				ErrorMessages.Show_UnusualException(ex);
				XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
			}
		}
		/// <summary>
		/// Clears the attributes of files directly in the folder so that, for example, read-only
		/// files do not block Directory.Delete; files in subfolders keep theirs.
		/// </summary>
		private void deleteFolder(string Path, bool DeleteRecursive){
			if(Directory.Exists(Path)){
				DirectoryInfo dirInfo = new DirectoryInfo(Path);
				foreach(FileInfo fileInfo in dirInfo.GetFiles())
					fileInfo.Attributes = FileAttributes.Normal;
				Directory.Delete(Path, DeleteRecursive);
			}
		}
		/// <summary>
		/// FolderName is appended to both working directories. An empty name deletes tmp and
		/// resume\flv themselves and then the whole profile folder; a non-empty name deletes only
		/// those subfolders and rebuilds the working directories. It returns true even after a
		/// caught exception.
		/// </summary>
		public bool DeleteFolders(string FolderName, bool DeleteRecursive){
			try{
				this.deleteFolder(workingDirs.RecordDirectory + FolderName, DeleteRecursive);
				this.deleteFolder(workingDirs.OutputDirectory + FolderName, DeleteRecursive);
				// The whole profile folder is deleted only when no subfolder name is passed.
				if(FolderName == string.Empty)this.deleteFolder(ProfilePath, DeleteRecursive);
				if(FolderName != string.Empty)SetWorkingDirs();
			}catch(Exception ex){
				ErrorMessages.Show_UnusualException(ex);
				XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(ex.ToString()), ex.Message, ex.ToString());
			}
			return true;
		}
		/// <summary>
		/// Deletes through the dialog and, only when Perform returns true, resets the part named
		/// appPartName to Bytes 0 and not compressed. It returns false when Perform fails or an
		/// exception is caught.
		/// </summary>
		public bool DeleteFile(string Path, string appPartName){
			try{
				using(FileAccessDialog fileAccessDialog = new FileAccessDialog()){
					fileAccessDialog.SourcePath = Path;
					if(fileAccessDialog.Perform(FileAccessDialog.FileAction.Delete, System.Windows.Forms.Form.ActiveForm)){
						this.appCollection.Files[appPartName].Bytes = 0;
						this.appCollection.Files[appPartName].Compressed = false;
						return true;
					}
				}
			}catch(Exception e){
				ErrorMessages.Show_UnusualException(e);
				XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(e.ToString()), e.Message, e.ToString());
				return false;
			}
			return false;
		}
		/// <summary>
		/// Deletes all existing compressed and not uploaded files
		/// </summary>
		public bool DeleteExistingFiles(string Dir, string FileTag, bool IgnoreUploaded){
			string file;
			foreach(ApplicationPart part in appCollection.Files){
				// Equivalent to "!IgnoreUploaded || !part.Online": with IgnoreUploaded set, Online
				// parts keep their files.
				if((IgnoreUploaded && part.Online == false) || !IgnoreUploaded){
					file = part.Name + FileTag;
					// The first failed deletion stops the loop and returns false, leaving later
					// files in place and skipping SetWorkingDirs.
					if(File.Exists(Dir + file) && !DeleteFile(Dir + file, part.Name))return false;
				}
			}
			this.SetWorkingDirs();
			return true;
		}
		/// <summary>
		/// Moves FileName to NewFileName, overwriting any existing destination; returns Perform's
		/// result, or false after a caught exception.
		/// </summary>
		public bool RenameFile(string FileName, string NewFileName){
			try{
				using(FileAccessDialog fileAccessDialog = new FileAccessDialog()){
					fileAccessDialog.SourcePath = FileName;
					fileAccessDialog.DestPath = NewFileName;
					fileAccessDialog.OverwriteDestFile=true;
					fileAccessDialog.ForceOverwrite = true;
					return fileAccessDialog.Perform(FileAccessDialog.FileAction.Move, System.Windows.Forms.Form.ActiveForm);
				}
			}catch(Exception e){
				ErrorMessages.Show_UnusualException(e);
				XMLExecuter.WriteErrorLog(ErrorMessages.GetExType(e.ToString()), e.Message, e.ToString());
			}
			return false;
		}
		/// <summary>
		/// checks the availability of all files and sets parts to empty that haven't its files
		/// </summary>
		public string[] CheckFileAvailability(){
			// For each part, a recorded Length without a .wmv in the record folder clears Length
			// and Bytes, and a Compressed flag without a .flv in the output folder clears
			// Compressed. The names of changed parts are returned, and the changes are not saved
			// here.
			bool resaveNessecary = false;
			string[] invalidFiles;
			ArrayList removeable = new ArrayList();
			
			foreach(ApplicationPart appPart in appCollection.Files){
				// Reset for each part, so the flag reflects only the current part.
				resaveNessecary = false;
				if(appPart.Length > 0 && !this.FileAvailable(appPart.Name, workingDirs.RecordDirectory, ".wmv")){
					appPart.Length = 0;
					appPart.Bytes = 0;
					resaveNessecary = true;
				}
				if(appPart.Compressed == true && !this.FileAvailable(appPart.Name, workingDirs.OutputDirectory, ".flv")){
					appPart.Compressed = false;
					resaveNessecary = true;
				}
				if(resaveNessecary && !removeable.Contains(appPart.Name))removeable.Add(appPart.Name);
			}
			if(removeable.Count > 0){
				invalidFiles = new string[removeable.Count];
				for(byte i = 0; i < removeable.Count; i++)
					invalidFiles[i] = (string)removeable[i];
				return invalidFiles;
			}
			// Returns null, not an empty array, when every file was found.
			return null;
		}
		public void AddAppDocument(FileInfo file){
			if(File.Exists(file.FullName)){
				using(FileAccessDialog fileAccessDialog = new FileAccessDialog()){
					// The stored document picked again stays as it is: deleting it would lose it.
					if(string.Empty != this.profileInfo.DocumentName && String.Equals(Path.GetFullPath(file.FullName), Path.GetFullPath(this.profileInfo.DocumentPath), StringComparison.OrdinalIgnoreCase))
						return;
					// Any previous stored document is deleted first; if that deletion fails, the
					// new file is not copied and DocumentName stays unchanged.
					if(string.Empty != this.profileInfo.DocumentName && null != this.profileInfo.DocumentPath && File.Exists(this.profileInfo.DocumentPath)){
						fileAccessDialog.SourcePath = this.profileInfo.DocumentPath;
						if(!fileAccessDialog.Perform(FileAccessDialog.FileAction.Delete, System.Windows.Forms.Form.ActiveForm))
							return;
					}
					// DocumentName is set before the copy and cleared again if the copy fails.
					profileInfo.DocumentName = file.Name;
					fileAccessDialog.SourcePath = file.FullName;
					fileAccessDialog.DestPath = this.profileInfo.DocumentPath;
					fileAccessDialog.OverwriteDestFile = true;
					if(!fileAccessDialog.Perform(FileAccessDialog.FileAction.Copy, System.Windows.Forms.Form.ActiveForm))profileInfo.DocumentName = string.Empty;
				}
			}else{
				throw new System.ArgumentException("Application document path does not exist!","path");
			}
		}
		public void AddAppEnclosure(FileInfo file){
			if(File.Exists(file.FullName)){
				using(FileAccessDialog fileAccessDialog = new FileAccessDialog()){
					fileAccessDialog.SourcePath = file.FullName;
					fileAccessDialog.DestPath = this.EnclosuresPath + file.Name;
					fileAccessDialog.OverwriteDestFile = true;
					// Copies into the enclosures folder, overwriting any file with the same name,
					// and adds the name to the attachment list only once, and only after a
					// successful copy.
					if(fileAccessDialog.Perform(FileAccessDialog.FileAction.Copy, System.Windows.Forms.Form.ActiveForm) &&
						!this.Info.ResumeData.AttachmentList.Contains(file.Name))Info.ResumeData.AttachmentList.Add(file.Name);
				}
			}else{
				throw new System.ArgumentException("Application document path does not exist!","path");
			}
		}
		public void RemoveEnclosure(string enclosureName){
			// Acts only when the name is listed and its file exists; the list entry is removed
			// only after the file is deleted, so a listed name whose file is gone stays listed.
			if(this.Info.ResumeData.AttachmentList.Contains(enclosureName) && File.Exists(this.EnclosuresPath + enclosureName)){
				using(FileAccessDialog fileAccessDialog = new FileAccessDialog()){
					fileAccessDialog.SourcePath = this.EnclosuresPath + enclosureName;
					if(fileAccessDialog.Perform(FileAccessDialog.FileAction.Delete, System.Windows.Forms.Form.ActiveForm))
						Info.ResumeData.AttachmentList.Remove(enclosureName);
				}
			}
		}
		/// <summary>
		/// add examples to appcoll
		/// </summary>
		/// <param name="AppExamples">examples collection</param>
		/// <returns>successful?</returns>
		public bool AddAppExamples(ApplicationExamples AppExamples){
			// Returns true even when every example name was already present, because existing
			// names are skipped.
			if(AppExamples != null && AppExamples.Count > 0){
				ApplicationPart appPart;
				foreach(ApplicationExample appExample in AppExamples)
					if(!appCollection.Files.Contains(appExample.Name)){
						appPart = new ApplicationPart(appExample.Name, appExample.Contend);
						// Order is the count before adding, so with 3 parts the new part gets
						// order 3.
						appPart.Order = (byte)appCollection.Files.Count;
						appCollection.Files.Add(appPart);
					}
				return true;
			}
			return false;
		}
		/// <summary>
		/// deletes not decoded parts and corrects ordering
		/// </summary>
		public void DeleteNotDecoded(){
			// Parts with ID 0, Length 0 and Compressed false are collected first and removed
			// afterwards, since removing inside the first foreach would break that enumeration.
			byte order;
			ArrayList removeable = new ArrayList();
			// search not decoded parts...
			foreach(ApplicationPart part in appCollection.Files)
				if(part.ID == 0 && part.Length == 0 && part.Compressed == false)
					removeable.Add(part);
			// ... remove and reorder
			foreach(ApplicationPart part in removeable){
				order = part.Order;
				appCollection.Files.Remove(part.Name);
				// After each removal, orders above the removed one shift down; orders 0, 1, 2, 3
				// with 1 removed become 0, 1, 2.
				foreach(ApplicationPart app in appCollection.Files)
					if(app.Order > order)app.Order -= 1;
			}
		}
		/// <summary>
		/// Changes only the first part with the matching ID; ResetID also clears its ID and Online
		/// flag. Returns false when no part matches.
		/// </summary>
		public bool RestetUploadetStatus(long ID, bool ResetID){
			if(appCollection.Files.Count > 0)
				foreach(ApplicationPart appPart in appCollection.Files)
					if(appPart.ID == ID){
						appPart.Uploaded = false;
						if(ResetID){
							appPart.ID = 0;
							appPart.Online = false;
						}
						return true;
					}
			return false;
		}
		/// <summary>
		/// Applies to every part and returns false only when there are no parts.
		/// </summary>
		public bool RestetUploadetStatus(bool ResetID){
			if(appCollection.Files.Count > 0){
				foreach(ApplicationPart appPart in appCollection.Files){
					appPart.Uploaded = false;
					if(ResetID){
						appPart.ID = 0;
						appPart.Online = false;
					}
				}
				return true;
			}
			return false;
		}
		#endregion
		public override string ToString(){
			return profileInfo.ID + ". " + profileInfo.UserName + "-" + profileInfo.ProfileName + "-" + profileInfo.eMailadd;
		}
		/// <summary>
		/// Writes the profile to UserData.cvo in the profile folder and returns the serializer's
		/// result.
		/// </summary>
		public bool Save(){return Serializer.Serialize(this.ProfilePath + @"\UserData.cvo", this, false);}
		/// <summary>
		/// Keys "0" to "3" must stay in step with the private constructor above.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context){
			info.AddValue(0.ToString(), this.profileInfo);
			info.AddValue(1.ToString(), this.appCollection);
			info.AddValue(2.ToString(), this.nesessaryData);
			info.AddValue(3.ToString(), this.deactivatedApps);
		}
	}
	#endregion
}
