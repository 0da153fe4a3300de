/*
 * Serializable data shapes and enums that link characters, clothing parts and a customer's
 * objective.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MatchBeauty
{
    [System.Serializable]
    public struct CustomerData
    {
        [SerializeField]
        public CharacterName CharacterName;

        [SerializeField]
        public List<ClothPart> ClothDatas;
    }

    [System.Serializable]
    public struct CharacterNameWithBlendShapeValue
    {
        [SerializeField]
        public CharacterName CharacterName;

        [SerializeField]
        public float BlendShapeValue;
    }

    /// <summary>
    /// Unity stores these values by number in serialized fields, so renumbering the enum changes
    /// saved data.
    /// </summary>
    public enum CharacterName : int
    {
        BeachGirl = 0,
        NightGirl = 1,
        SportGirl = 2,
        Nurse = 3,
        Hostess = 4,
        BusinessGirl = 5
    }

    /// <summary>
    /// A class rather than a struct, so that Customer's slots can be null when empty.
    /// </summary>
    public class WearableItemWithClothPart
    {
        public WearableItem WearableItem;
        public ClothPart ClothPart;
    }

    public enum ClothPartName : int
    {
        Hair = 0,
        UpperBody = 1,
        LowerBody = 2,
        Shoes = 3,
        Bag = 4
    }
}
