/*
 * Supplies the female body base, body renderer and skin materials through IAvatarFactory. It holds
 * the references given to its constructor without checking them.
 */
using UnityEngine;


namespace Sunbox.Avatars
 {
    public class FemaleAvatarFactory : IAvatarFactory
    {
        private AvatarReferences _references;
        private GameObject _base;
        private SkinnedMeshRenderer _body;


        public FemaleAvatarFactory(AvatarReferences references, GameObject baseObj, SkinnedMeshRenderer body)
        {
            _references = references;
            _base = baseObj;
            _body = body;
        }

        public GameObject GetBase() => _base;
        public SkinnedMeshRenderer GetBodyRenderer() => _body;
        /// <summary>
        /// The index goes straight into FemaleSkinMaterials, so it must be within that collection's
        /// range.
        /// </summary>
        public Material GetSkinMaterial(int index) => _references.FemaleSkinMaterials[index];

        /// <summary>
        /// Clears facial hair by setting both the style and material index to 0, whatever they held
        /// before.
        /// </summary>
        public void ApplyGenderSpecifics(AvatarCustomization avatar)
        {
            avatar.FacialHairStyleIndex = 0;
            avatar.FacialHairMaterialIndex = 0;
        }
    }
}
