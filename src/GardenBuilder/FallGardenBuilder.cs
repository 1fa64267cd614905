/*
 * Fills the shared _garden with fall pieces and sets ambience to "Fall". Each piece is built from
 * a prefab looked up by name through PrefabHolder.Instance plus a fixed world position. The pieces
 * are four trees from BigFallTree and SmallFallTree, two TulipRed flowers and a Pumpkin. Each
 * override writes only its own slots, so what the garden ends up holding depends on which of these
 * methods the caller runs.
 */
using UnityEngine;

namespace GardenBuilder
{
    public class FallGardenBuilder : GardenBuilder
    {
        public override void SetTrees()
        {
            // The large trees sit at height 3 and the small ones at 2.06. The spring and winter
            // builders reuse the same x and z for their trees.
            _garden.BigTree = new GardenPieces.BigTree(PrefabHolder.Instance.GetPrefab("BigFallTree"), new Vector3(-17.65f, 3, -18.71f));
            _garden.SecondTree = new GardenPieces.BigTree(PrefabHolder.Instance.GetPrefab("BigFallTree"), new Vector3(18.63f, 3, 18.308f));
            _garden.ThirdTree = new GardenPieces.BigTree(PrefabHolder.Instance.GetPrefab("SmallFallTree"), new Vector3(15.04f, 2.06f, 18.1f));
            _garden.FourthTree = new GardenPieces.BigTree(PrefabHolder.Instance.GetPrefab("SmallFallTree"), new Vector3(-15.636f, 2.06f, 18.844f));
        }
        public override void SetSeasonalFlower()
        {
            _garden.SeasonalFlower = new GardenPieces.SeasonalFlower(PrefabHolder.Instance.GetPrefab("TulipRed"), new Vector3(18.38129f, 0, 17.3812f));
            _garden.SecondFlower = new GardenPieces.SeasonalFlower(PrefabHolder.Instance.GetPrefab("TulipRed"), new Vector3(17.63f, 0, 18.12f));
        }

        /// <summary>
        /// Assigns nothing, so this builder never sets SeasonalTool.
        /// </summary>
        public override void SetSeasonalTool()
        {
        }

        public override void SetSeasonalObject()
        {

            // Sits at the same x and z that the spring builder uses for its Log.
            _garden.SeasonalObject = new GardenPieces.SeasonalObject(PrefabHolder.Instance.GetPrefab("Pumpkin"), new Vector3(-14.97269f, 0, 18.16119f));
        }

        public override void Ambience()
        {
            ambience = "Fall";
        }
    }
}
