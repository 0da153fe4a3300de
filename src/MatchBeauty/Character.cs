/*
 * Per-character container listing that character's ClothPart components in five slots: hair, upper
 * body, lower body, shoes and bag. CharacterCreator.GenerateCharacter fills these lists.
 */
using EPOOutline;
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

namespace MatchBeauty
{
    public class Character : MonoBehaviour
    {
        [SerializeField] public CharacterName CharacterName;
        [SerializeField] public List<ClothPart> Hair;
        [SerializeField] public List<ClothPart> UpperBody;
        [SerializeField] public List<ClothPart> LowerBody;
        [SerializeField] public List<ClothPart> Shoes;
        [SerializeField] public List<ClothPart> Bag;
    }
}
