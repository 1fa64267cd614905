/*
 * Supplies the male body base, renderer and skin materials through IAvatarFactory. It also picks a
 * random facial hair style and material for each avatar.
 */
using UnityEngine;

namespace Sunbox.Avatars
{
    public class MaleAvatarFactory : IAvatarFactory
    {
        private AvatarReferences _references;
        private GameObject _base;
        private SkinnedMeshRenderer _body;

        public MaleAvatarFactory(AvatarReferences references, GameObject baseObj, SkinnedMeshRenderer body)
        {
            _references = references;
            _base = baseObj;
            _body = body;
        }

        public GameObject GetBase() => _base;
        public SkinnedMeshRenderer GetBodyRenderer() => _body;
        public Material GetSkinMaterial(int index) => _references.MaleSkinMaterials[index];

        public void ApplyGenderSpecifics(AvatarCustomization avatar)
        {
            // Integer Random.Range excludes the upper bound, so with 3 items the style is 0, 1 or
            // 2. FacialHairItems must not be empty, or the lookup below fails.
            avatar.FacialHairStyleIndex = Random.Range(0, _references.FacialHairItems.Length);
            // Must run after the style is chosen, because the range comes from that style's
            // Variations; for example, 4 variations give an index from 0 to 3.
            avatar.FacialHairMaterialIndex =
                Random.Range(0, _references.FacialHairItems[avatar.FacialHairStyleIndex].Variations.Length);
        }
    }
}
