using System.Collections;
using System.IO;
using UnityEngine;

namespace LoveDance.Client.Common.Helper
{
    /// <summary>
    /// Reads one static data file and hands its bytes to LoadDataFromBuffer. The file is looked
    /// for in the downloaded data folder first, then in the shipped one; a file found in neither
    /// passes null, which each loader treats as its failure.
    /// </summary>
    public abstract class StaticDataLoader
    {
        public abstract void LoadDataFromBuffer(byte[] bytes);

        public IEnumerator Load(string staDataDir, string staDataWWWDir, string inStaDataDir, string inStaDataWWWDir, string netStaDataDir, string fileName)
        {
            byte[] bytes = null;
            string[] dirs = new string[] { staDataDir, inStaDataDir };
            for (int i = 0; i < dirs.Length && bytes == null; i++)
            {
                if (!string.IsNullOrEmpty(dirs[i]) && File.Exists(dirs[i] + fileName))
                {
                    bytes = File.ReadAllBytes(dirs[i] + fileName);
                }
            }

            if (bytes == null)
            {
                Debug.LogError("StaticDataLoader: " + fileName + " not found");
            }
            yield return null;

            LoadDataFromBuffer(bytes);
        }
    }
}
