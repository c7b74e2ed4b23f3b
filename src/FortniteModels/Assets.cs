/*
 * Loads the mod's asset bundle once, from a resource embedded in the running assembly, and keeps
 * it in a static field for later asset lookups.
 */
using System.Reflection;

using UnityEngine;

namespace FortniteModels
{
    public static class Assets
    {
        public static string mainAssetBundleName = "harpyhazeBundle"; //Name of the embedded asset bundle resource
        public static AssetBundle MainAssetBundle = null;

        public static void PopulateAssets()
        {
            // Later calls skip reloading while a bundle is held.
            if (MainAssetBundle == null) //Loads the asset bundle from the embedded resource
            {
                System.Console.WriteLine(GetAssemblyName() + "." + mainAssetBundleName);
                using (var assetStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(GetAssemblyName() + "." + mainAssetBundleName))
                {
                    MainAssetBundle = AssetBundle.LoadFromStream(assetStream);
                }
            }
        }

        /// <summary>
        /// Spaces are replaced with underscores, so an assembly named "My Mod" yields the prefix
        /// "My_Mod".
        /// </summary>
        private static string GetAssemblyName() => Assembly.GetExecutingAssembly().GetName().Name.Replace(" ", "_"); 
    }
}
