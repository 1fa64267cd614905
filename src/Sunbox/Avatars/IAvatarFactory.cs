using UnityEngine;

namespace Sunbox.Avatars
{
    /// <summary>
    /// What the avatar takes from a gender: its base object, body renderer and skins, and the
    /// details only that gender gets.
    /// </summary>
    public interface IAvatarFactory
    {
        GameObject GetBase();
        SkinnedMeshRenderer GetBodyRenderer();
        Material GetSkinMaterial(int index);
        void ApplyGenderSpecifics(AvatarCustomization avatar);
    }
}
