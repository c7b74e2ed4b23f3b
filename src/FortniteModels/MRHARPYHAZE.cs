using UnityEngine;
using System.Linq;
using ModelReplacement;


namespace FortniteModels
{
    /// <summary>
    /// Replaces the player body with the bundled model and adds the jaw and blink scripts to its
    /// mesh.
    /// </summary>
    public class MRHARPYHAZE : BodyReplacementBase {

        protected override GameObject LoadAssetsAndReturnModel()
        {

            string assetName = "Harpy haze";
            // Returns null if the bundle holds no asset of this name.
            return Assets.MainAssetBundle.LoadAsset<GameObject>(assetName); //Load mesh

        }

         protected override void AddModelScripts()
        {

            var bodyObject = replacementModel.transform.Find("Body").gameObject; //Path to mesh that needs to have the script applied on it. Make sure that it's a SkinnedMeshRenderer, MeshRenderer won't work.
            // JawMovement finds the SkinnedMeshRenderer on this same object in its Start.
            var jawMovement = bodyObject.AddComponent(typeof(JawMovement)) as JawMovement; //Add your code to said mesh.
            jawMovement.player = this.controller; //replace player
            // Called now so the voice state is looked up at once rather than waiting for Update.
            jawMovement.init();

            var blinking = bodyObject.AddComponent(typeof(Blinking)) as Blinking; //Add your code to said mesh.
            // Blinking reads player in Update, so it must be set before the first frame.
            blinking.player = this.controller; //replace player
        }

        protected override void OnDeath()
        {
            SkinnedMeshRenderer[] skinnedMeshRenderers = replacementDeadBody.GetComponentsInChildren<SkinnedMeshRenderer>();
            // Only the first renderer found under the dead body gets the expression.
            SkinnedMeshRenderer deadBodyRenderer = skinnedMeshRenderers.Any() ? skinnedMeshRenderers.First() : null;


            if (deadBodyRenderer != null) 
            {
                // Sets blend shape index 20 fully on for the dead body expression.
                deadBodyRenderer.SetBlendShapeWeight(20, 100f); 
            }

        }
    }
}
