/*
 * Builds a table mapping each file's full path under a folder tree to a new file name, and fills
 * it entirely while the constructor runs. processFolder walks the tree depth-first, handling a
 * folder's own files before its subfolders. It passes each file it keeps to processFile, which
 * skips excluded names and adds the path-to-name entry. Flash video files are kept only when they
 * match an application part of the current user profile.
 */
using System;
using System.IO;
using System.Collections;
using NorveBex.Core;
using NorveBex.Data.UserData;

namespace NorveBex.Templates
{
	public class FileKeyGen : Hashtable
	{
		/// <summary>
		/// Extensions are matched exactly and case-sensitively by Contains, so ".CSS" is not
		/// excluded.
		/// </summary>
		static ArrayList excludeList;
		static FileKeyGen()
		{
			excludeList = new ArrayList();
			excludeList.AddRange(new string[]
				{
					".ico",
					".css",
					".swf",
					".htaccess",
					".htpasswd",
			});
		}

		public FileKeyGen(string base_folder)
		{
			processFolder(new DirectoryInfo(base_folder));
		}

        private void processFolder(DirectoryInfo base_folder)
        {
            FileInfo[] files = base_folder.GetFiles();
            DirectoryInfo[] dirs = base_folder.GetDirectories();

            foreach (FileInfo file in files)
            {
                // The check is case-sensitive. For "clip.flv" the lengths are 8 and 4, so
                // Remove(4) leaves "clip" to compare with each part's Name. Every matching part
                // calls processFile, and Hashtable.Add throws if the same path is added a second
                // time.
                if (file.Extension == ".flv")
                {
                    ApplicationFiles apf = UserProfileColl.Current.AppCollection;
                    foreach (NorveBex.Data.UserData.ApplicationPart m in apf.Files)
                    {
                        int fileLength = file.Name.Length;
                        int extLength = file.Extension.Length;
                        string name = file.Name.Remove(fileLength - extLength);

                        if (name == m.Name)
                        {
                            this.processFile(file);
                        }
                    }
                }
                else
                {
                    this.processFile(file);
                }
            }

            foreach (DirectoryInfo dir in dirs)
            {
                processFolder(dir);
            }
        }

        private void processFile(FileInfo fileInfo)
        {
            if (!excludeList.Contains(fileInfo.Extension) && fileInfo.Name != "index.html" && fileInfo.Name != "robots.txt")
            {
                string newName = string.Empty;
                if (fileInfo.Name == "resume.html")
                {
                    newName = UserProfileColl.Current.Info.FTPData.SecureAccessPassword + fileInfo.Extension;
                }
                else
                {
                    // Adding the current tick count makes the name differ on each run. A file with
                    // no dot uses its whole name.
                    newName = CryptoProvider.CryptUnicode(DateTime.Now.Ticks.ToString() 
                        + Path.GetFileNameWithoutExtension(fileInfo.Name)) + fileInfo.Extension;
                }
                // The key is the full path and the value is only the new file name, with no
                // folder.
                this.Add(fileInfo.FullName, newName);
            }
        }
    }
}
