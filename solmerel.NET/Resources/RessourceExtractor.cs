#region

using System;
using System.IO;
using System.Reflection;

#endregion

namespace solmerel.NET.Resources
{
    /// <summary>
    ///   This Class extracts files from the Resources of a given assembly.
    /// </summary>
    public class RessourceExtractor
    {
        #region Public Functions

        /// <summary>
        ///   This Method Searches the Resources of a given Assembly to find the Name of a Given Resource.
        /// </summary>
        /// <param name="Assembly"> </param>
        /// <param name="Resource"> </param>
        /// <returns> </returns>
        /// <exception cref="FileNotFoundException"> Thrown if there is no resource file in the given assembly. </exception>
        public static string SearchResource(Assembly Assembly, string Resource)
        {
            // The empty string marks "not found" for the check after the loop.
            var resourceName = String.Empty;

            // The first manifest name that contains the search text wins, so a short search text
            // can match the wrong resource.
            foreach (string s in Assembly.GetManifestResourceNames())
                if (s.IndexOf(Resource) > -1)
                {
                    resourceName = s;
                    break;
                }

            // Throws instead of returning empty, so callers never pass an empty name on to
            // ExtractFile.
            if (resourceName == String.Empty)
                throw new FileNotFoundException("The Resource could not be found!", Resource);

            return resourceName;
        }

        /// <summary>
        ///   Extract a Resource from the given Assembly to a File
        /// </summary>
        /// <param name="RessourceName"> The name of the Resource in the given Assembly to Extract. </param>
        /// <param name="FilePath"> The Path to where the extracted File shoud be written. </param>
        public static void ExtractFile(Assembly Assembly, string RessourceName, string FilePath)
        {
            // A null stream means the exact name is not in the assembly; SearchResource can find
            // the full name first.
            using (Stream resource = Assembly.GetManifestResourceStream(RessourceName))
            {
                if (resource == null)
                    throw new FileNotFoundException("File extract failed!" + Environment.NewLine +
                                                    "Target Assembly: " + Assembly.FullName + Environment.NewLine +
                                                    "Ressource Name: " + RessourceName , FilePath);

                // FileMode.Create overwrites any existing file at FilePath.
                using (var FileStream = new FileStream(FilePath, FileMode.Create, FileAccess.Write, FileShare.None, 1024))
                {
                    try
                    {
                        var FileData = new byte[1024];

                        long Pos = 0;
                        long resSize = resource.Length;
                        int BytesRead;

                        while (Pos < resSize)
                        {
                            // The last chunk is cut to the bytes left; for example a 2500-byte
                            // resource is read as 1024, 1024 and 452.
                            FileData = new byte[(1024L < resSize - Pos ? 1024L : resSize - Pos)];

                            BytesRead = resource.Read(FileData, 0, FileData.Length);
                            // Only BytesRead bytes are written, because Read can return fewer
                            // bytes than asked for.
                            FileStream.Write(FileData, 0, BytesRead);

                            Pos += BytesRead;
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    finally
                    {
                        if (FileStream != null)
                        {
                            FileStream.Flush();
                            FileStream.Close();
                        }
                    }
                }
            }
        }

        #endregion
    }
}
