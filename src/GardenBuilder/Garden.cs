/*
 * Holds the pieces a garden builder assigns: four tree slots, two flower slots, one seasonal
 * object and one seasonal tool. Each is a plain property over a private field with no checks, so
 * any slot can be read as null until a builder sets it, or replaced later.
 */
using GardenPieces;
using UnityEngine;

namespace GardenBuilder
{
    public class Garden
    {
        private SeasonalFlower _sFlower;
        private SeasonalObject _sObject;
        private SeasonalTool _sTool;
        private BigTree _bigTree;
        private BigTree _secondTree;
        private BigTree _thirdTree;
        private BigTree _fourthTree;


        private SeasonalFlower _secondFlower;
        public SeasonalFlower SeasonalFlower { get => _sFlower; set => _sFlower = value; }
        public SeasonalObject SeasonalObject { get => _sObject; set => _sObject = value; }
        public SeasonalTool SeasonalTool { get => _sTool; set => _sTool = value; }
        /// <summary>
        /// All four tree slots are typed BigTree, including those the builders fill from small-tree
        /// prefabs.
        /// </summary>
        public BigTree BigTree { get => _bigTree; set => _bigTree = value; }
        public BigTree SecondTree { get => _secondTree; set => _secondTree = value; }
        public BigTree ThirdTree { get => _thirdTree; set => _thirdTree = value; }
        public BigTree FourthTree { get => _fourthTree; set => _fourthTree = value; }
        public SeasonalFlower SecondFlower { get => _secondFlower; set => _secondFlower = value; }
    }
}
