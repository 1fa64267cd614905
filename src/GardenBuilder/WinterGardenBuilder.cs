/*
 * Fills the shared _garden with winter pieces and sets ambience to "Winter". The trees come from
 * BigWinterTree and SmallWinterTree, the flower slot is filled from the DeadWinterTree and
 * WinterPineTree prefabs, and the seasonal object is a Sleigh. Positions for the trees match the
 * fall builder.
 */
using UnityEngine;

namespace GardenBuilder
{
    public class WinterGardenBuilder : GardenBuilder
    {

        public override void SetTrees()
        {
            _garden.BigTree = new GardenPieces.BigTree(PrefabHolder.Instance.GetPrefab("BigWinterTree"), new Vector3(-17.65f, 3, -18.71f));
            _garden.SecondTree = new GardenPieces.BigTree(PrefabHolder.Instance.GetPrefab("BigWinterTree"), new Vector3(18.63f, 3, 18.308f));
            _garden.ThirdTree = new GardenPieces.BigTree(PrefabHolder.Instance.GetPrefab("SmallWinterTree"), new Vector3(15.04f, 2.06f, 18.1f));
            _garden.FourthTree = new GardenPieces.BigTree(PrefabHolder.Instance.GetPrefab("SmallWinterTree"), new Vector3(-15.636f, 2.06f, 18.844f));
        }
        public override void SetSeasonalFlower()
        {
            // In winter the flower slot holds tree prefabs placed at their own positions, not at
            // the tulip spots used in fall and spring. SecondFlower is not assigned here.
            _garden.SeasonalFlower = new GardenPieces.SeasonalFlower(PrefabHolder.Instance.GetPrefab("DeadWinterTree"), new Vector3(16.88131f, 0.67f, 16.556f));
            _garden.SeasonalFlower = new GardenPieces.SeasonalFlower(PrefabHolder.Instance.GetPrefab("WinterPineTree"), new Vector3(-17.20593f, 2.05f, 11.01f));
        }

        public override void SetSeasonalTool()
        {

        }

        public override void SetSeasonalObject()
        {
            // The Sleigh is placed on the negative z side, away from the other seasons' objects.
            _garden.SeasonalObject = new GardenPieces.SeasonalObject(PrefabHolder.Instance.GetPrefab("Sleigh"), new Vector3(5.15f,0.268f,-18.77f));
        }

        public override void Ambience()
        {
            ambience = "Winter";
        }
    }
}
