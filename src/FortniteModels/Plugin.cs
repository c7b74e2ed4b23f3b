using BepInEx;
using ModelReplacement;

namespace FortniteModels
{
    /// <summary>
    /// The mod's start: loads the model bundle and makes the model every player's default body.
    /// </summary>
    [BepInPlugin("FortniteModels.HarpyHaze", "Harpy haze", "1.0.0")]
    public class Plugin : BaseUnityPlugin
    {
        private void Awake()
        {
            Assets.PopulateAssets();
            ModelReplacementAPI.RegisterModelReplacementDefault(typeof(MRHARPYHAZE));
        }
    }
}
