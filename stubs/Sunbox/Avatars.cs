// Stand-in for the avatar asset's data that the avatar factories read and write: the references
// to its skins and facial-hair items, and an avatar's customization.
using UnityEngine;

namespace Sunbox.Avatars
{
    public class AvatarReferences : ScriptableObject
    {
        public Material[] MaleSkinMaterials;
        public Material[] FemaleSkinMaterials;
        public FacialHairItem[] FacialHairItems;
    }

    public class FacialHairItem
    {
        public Material[] Variations;
    }

    public class AvatarCustomization : MonoBehaviour
    {
        public int FacialHairStyleIndex;
        public int FacialHairMaterialIndex;
    }
}
