/*
 * Holds inspector-set data for outfit pieces. A BodyPart tags a piece with its cloth slot and the
 * character type it belongs to, which JudgementController compares with the level objective.
 * ChangableItem and Character carry item renderers, an icon and a character's data.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DressForWork
{
    public class BodyPart : MonoBehaviour
    {
        public bool HaveChangableItem;
        public ClothPartName ClothPartName;
        public CharacterName CharacterTypeName;
        public List<ChangableItem> ChangableItems;

        [SerializeField]
        private Transform bodyPart;
    }

    [System.Serializable]
    public class ChangableItem : MonoBehaviour
    {
        public CharacterName CharacterName;

        public ClothPartName ClothPartName;

        public MeshRenderer MeshRenderer;
        public SkinnedMeshRenderer SkinnedMeshRenderer;

        public Sprite Icon;
    }

    [System.Serializable]
    public class Character : MonoBehaviour
    {
        public CharacterData CharacterData;
    }
}
