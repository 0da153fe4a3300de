/*
 * Data-only component pairing a character enum and a cloth part enum with a MeshRenderer, a
 * SkinnedMeshRenderer and an icon sprite.
 */
using EPOOutline;
using UnityEngine;
using UnityEngine.Scripting;

namespace MatchBeauty
{
    [System.Serializable]
    public class ChangableItem : MonoBehaviour
    {
        public CharacterName CharacterName;
        public ClothPartName ClothPartName;
        public MeshRenderer MeshRenderer;
        public SkinnedMeshRenderer SkinnedMeshRenderer;
        public Sprite Icon;
    }
}
