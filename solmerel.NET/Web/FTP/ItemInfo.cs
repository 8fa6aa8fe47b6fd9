/*
 * Holds one FTP listing entry: permission text, directory flag, size, name and full path; Init
 * resets every field.
 */
#region Using


#endregion

namespace solmerel.NET.Web.FTP
{
	internal struct ItemInfo 
	{ 
		public string permission; 
		public bool isDirectory; 
		public long size; 
		public string name; 
		public string fullPath; 

		public void Init() 
		{ 
			permission = null; 

			name = null; 
			fullPath = null; 
			isDirectory = false; 
			size = 0; 
		} 

	} 
}
