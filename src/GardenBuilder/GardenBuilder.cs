/*
 * Builder setup for a garden scene: GardenDirector runs a fixed sequence of abstract steps on a
 * GardenBuilder subclass and returns that builder's Garden. Subclasses supply the trees, flowers,
 * tools, objects and an ambience name. The base SetAmbience uses that name to pick the skybox,
 * floor and world-object materials from PrefabHolder.
 */
using System;
using GardenPieces;
using UnityEngine;
using Random = UnityEngine.Random;
namespace GardenBuilder
{
    public class GardenDirector
    {
        // Building Sequence
        public Garden Make(GardenBuilder builder, Garden garden)
        {
            // The garden argument is only checked for null, never filled or returned. With null,
            // the builder keeps its current Garden, which may be left from an earlier build.
            if (garden != null)
            {
                builder.Reset();
            }
            
            // 1. Add Trees
            builder.SetTrees();

            // 2. Add Flowers/Plants
            builder.SetSeasonalFlower();

            // 3. Add Tools/Items
            builder.SetSeasonalTool();

            // 4. Add Objects
            builder.SetSeasonalObject();

            // 5. Set Ambience
            builder.SetAmbience();

            return builder.GetResult();
        }
    }

    public abstract class GardenBuilder
    {
        protected Garden _garden;
        /// <summary>
        /// Filled in by the Ambience override and used as a prefix for material keys, so "Winter"
        /// would look up "WinterSkybox", "WinterFloor" and "WinterWorldObject".
        /// </summary>
        protected string ambience;

        public GardenBuilder()
        {
            Reset();
        }

        public Garden GetResult()
        {
            return _garden;
        }

        public void Reset()
        {
            _garden = new Garden();
        }

        public abstract void SetTrees();

        public abstract void SetSeasonalFlower();

        public abstract void SetSeasonalTool();

        public abstract void SetSeasonalObject();

        public abstract void Ambience();

        public virtual void SetAmbience()
        {
            // Must run before the lookups so that the ambience prefix is set.
            Ambience();
            RenderSettings.skybox = PrefabHolder.Instance.GetMaterial(ambience + "Skybox");
            var floor = PrefabHolder.Instance.GetMaterial(ambience + "Floor");
            // Needs a scene object named "Floor" that has a Renderer component.
            GameObject.Find("Floor").GetComponent<Renderer>().material = floor;

            // Each world object gets the same ambience material.
            foreach (var obj in Main.Instance._worldObjects)
            {
                obj.material = PrefabHolder.Instance.GetMaterial(ambience + "WorldObject");
            }
        }
    }
}
