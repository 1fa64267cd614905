/*
 * Fills the shared _garden with summer pieces from the SummerTree1, SummerTree2 and SummerChair
 * prefabs, and sets ambience to "Summer". It places no flowers and no tool.
 */
using UnityEngine;

namespace GardenBuilder
{
    public class SummerGardenBuilder : GardenBuilder
    {
        public override void SetTrees()
        {
            // Unlike the other seasons, the first tree sits at (-16.5, 2.29, -16.37). The
            // SummerTree2 trees use height 2.5.
            _garden.BigTree = new GardenPieces.BigTree(PrefabHolder.Instance.GetPrefab("SummerTree1"), new Vector3(-16.5f, 2.29f, -16.37f));
            _garden.SecondTree = new GardenPieces.BigTree(PrefabHolder.Instance.GetPrefab("SummerTree1"), new Vector3(18.63f, 2.29f, 18.308f));
            _garden.ThirdTree = new GardenPieces.BigTree(PrefabHolder.Instance.GetPrefab("SummerTree2"), new Vector3(15.04f, 2.5f, 18.1f));
            _garden.FourthTree = new GardenPieces.BigTree(PrefabHolder.Instance.GetPrefab("SummerTree2"), new Vector3(-15.636f, 2.5f, 18.844f));
        }

        /// <summary>
        /// Assigns no flowers, so neither flower slot is filled by this builder.
        /// </summary>
        public override void SetSeasonalFlower()
        {
        }

        public override void SetSeasonalTool()
        {
        }

        public override void SetSeasonalObject()
        {
            // The chair has its own spot at (-12.18, 0, 17.77), closer to the centre on x than the
            // fall and spring seasonal objects.
            _garden.SeasonalObject = new GardenPieces.SeasonalObject(PrefabHolder.Instance.GetPrefab("SummerChair"), new Vector3(-12.18f, 0, 17.77f));
        }

        public override void Ambience()
        {
            ambience = "Summer";
        }

    }
}
