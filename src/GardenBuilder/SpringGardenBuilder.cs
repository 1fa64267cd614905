/*
 * Fills the shared _garden with spring pieces built from the BigSpringTree, SmallSpringTree,
 * PupleTulip and Log prefabs, and sets ambience to "Spring". Each piece pairs a prefab looked up
 * by name through PrefabHolder.Instance with a fixed world position.
 */
using UnityEngine;

namespace GardenBuilder
{
    public class SpringGardenBuilder : GardenBuilder
    {
        public override void SetTrees()
        {
            _garden.BigTree = new GardenPieces.BigTree(PrefabHolder.Instance.GetPrefab("BigSpringTree"), new Vector3(-17.65f, 3, -18.71f));
            _garden.SecondTree = new GardenPieces.BigTree(PrefabHolder.Instance.GetPrefab("BigSpringTree"), new Vector3(18.63f, 3, 18.308f));
            // Same x and z as the fall small trees, but at height 2.04 rather than 2.06.
            _garden.ThirdTree = new GardenPieces.BigTree(PrefabHolder.Instance.GetPrefab("SmallSpringTree"), new Vector3(15.04f, 2.04f, 18.1f));
            _garden.FourthTree = new GardenPieces.BigTree(PrefabHolder.Instance.GetPrefab("SmallSpringTree"), new Vector3(-15.636f, 2.04f, 18.844f));

        }
        public override void SetSeasonalFlower()
        {
            // Both flowers use the fall builder's x and z, raised to y 0.27.
            _garden.SeasonalFlower = new GardenPieces.SeasonalFlower(PrefabHolder.Instance.GetPrefab("PupleTulip"), new Vector3(18.38129f, 0.27f, 17.3812f));
            _garden.SecondFlower = new GardenPieces.SeasonalFlower(PrefabHolder.Instance.GetPrefab("PupleTulip"), new Vector3(17.63f, 0.27f, 18.12f));
        }

        /// <summary>
        /// Left empty, so SeasonalTool is not set by this builder.
        /// </summary>
        public override void SetSeasonalTool()
        {
        }

        public override void SetSeasonalObject()
        {
            // Takes the x and z the fall builder uses for its Pumpkin, lifted to y 0.08.
            _garden.SeasonalObject = new GardenPieces.SeasonalObject(PrefabHolder.Instance.GetPrefab("Log"), new Vector3(-14.97269f, 0.08f, 18.16119f));
        }

        public override void Ambience()
        {
            ambience = "Spring";
        }


    }
}
