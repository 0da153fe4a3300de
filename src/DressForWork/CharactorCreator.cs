/*
 * Builds a character hierarchy under one parent transform: one child object per CharacterName,
 * each with a Character component and one child per BodyPartName. ChangableItem components already
 * under the parent are sorted onto body parts by cloth part and character name, reparented onto
 * them, and registered in the character's data. Body parts that receive no items are destroyed.
 * RestartCharacter moves every ChangableItem back directly under the parent so the items can be
 * grouped again; the generated character and body part objects stay in place.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DressForWork;
using System;

namespace DressForWork
{
    public class CharactorCreator : MonoBehaviour
    {
        /// <summary>
        /// Parent of the generated hierarchy, and the root searched for ChangableItems and the
        /// place they are returned to.
        /// </summary>
        [SerializeField]
        private Transform m_characterTransform;
        /// <summary>
        /// Each call adds a new full set of character objects under the parent; objects made by
        /// earlier calls are not removed.
        /// </summary>
        public void GenerateCharacter()
        {
            // Iterating the names and parsing them back gives each object the enum name as its
            // GameObject name.
            foreach (var characterTypeName in Enum.GetNames(typeof(CharacterName)))
            {
                var newCharacterObj = new GameObject(characterTypeName);
                newCharacterObj.transform.SetParent(m_characterTransform);
                var newCharacter = newCharacterObj.AddComponent<Character>();
                var characterTypeNameEnum = (CharacterName)Enum.Parse(typeof(CharacterName), characterTypeName);

                newCharacter.CharacterData.CharacterName = characterTypeNameEnum;
                foreach (var bodypart in Enum.GetNames(typeof(BodyPartName)))
                {
                    var bodyPartObj = new GameObject(bodypart);
                    bodyPartObj.transform.SetParent(newCharacterObj.transform);
                    var currentBodyPart = bodyPartObj.AddComponent<BodyPart>();
                    currentBodyPart.CharacterTypeName = characterTypeNameEnum;
                    // A fresh list per body part keeps one part's items out of another part's
                    // list.
                    currentBodyPart.ChangableItems = new List<ChangableItem>();
                    // The search covers the whole subtree, including items already moved onto
                    // earlier body parts. So UpperBody items are listed on Head, then Neck, then
                    // Chest, and end up parented under Chest, the last of the three.
                    var clothChangableItems = m_characterTransform.GetComponentsInChildren<ChangableItem>().ToList();

                    // Only Hair, Head, Neck, Chest, Hip and Foots collect items; every other body
                    // part keeps an empty list and is destroyed below.
                    switch ((BodyPartName)Enum.Parse(typeof(BodyPartName), bodypart))
                    {
                        case BodyPartName.Hair:
                            // Both the cloth part and the character must match, so each character
                            // takes only its own items.
                            currentBodyPart.ChangableItems.AddRange(clothChangableItems.Where(x => x.ClothPartName == ClothPartName.Hair && x.CharacterName == characterTypeNameEnum)) ;
                            newCharacter.CharacterData.Hair = currentBodyPart;
                            foreach (var item in currentBodyPart.ChangableItems )
                            {
                                item.transform.SetParent(bodyPartObj.transform);
                            }
                            break;
                        case BodyPartName.Head:
                            currentBodyPart.ChangableItems.AddRange(clothChangableItems.Where(x => x.ClothPartName == ClothPartName.UpperBody && x.CharacterName == characterTypeNameEnum));
                            newCharacter.CharacterData.HeadStuff = currentBodyPart;
                            foreach (var item in currentBodyPart.ChangableItems)
                            {
                                item.transform.SetParent(bodyPartObj.transform);
                            }
                            break;
                        case BodyPartName.Face:
                            break;
                        case BodyPartName.Neck:
                            currentBodyPart.ChangableItems.AddRange(clothChangableItems.Where(x => x.ClothPartName == ClothPartName.UpperBody && x.CharacterName == characterTypeNameEnum));
                            newCharacter.CharacterData.NeckStuff = currentBodyPart;
                            foreach (var item in currentBodyPart.ChangableItems)
                            {
                                item.transform.SetParent(bodyPartObj.transform);
                            }
                            break;
                        case BodyPartName.Chest:
                            currentBodyPart.ChangableItems.AddRange(clothChangableItems.Where(x => x.ClothPartName == ClothPartName.UpperBody && x.CharacterName == characterTypeNameEnum));
                            newCharacter.CharacterData.Chest = currentBodyPart;
                            foreach (var item in currentBodyPart.ChangableItems)
                            {
                                item.transform.SetParent(bodyPartObj.transform);
                            }
                            break;
                        case BodyPartName.RShoulder:
                            break;
                        case BodyPartName.RArm:
                            break;
                        case BodyPartName.RForeArm:
                            break;
                        case BodyPartName.RHand:
                            break;
                        case BodyPartName.LShoulder:
                            break;
                        case BodyPartName.LArm:
                            break;
                        case BodyPartName.LForeArm:
                            break;
                        case BodyPartName.LHand:
                            break;
                        case BodyPartName.Hip:
                            currentBodyPart.ChangableItems.AddRange(clothChangableItems.Where(x => x.ClothPartName == ClothPartName.LowerBody && x.CharacterName == characterTypeNameEnum));
                            newCharacter.CharacterData.Hip = currentBodyPart;
                            foreach (var item in currentBodyPart.ChangableItems)
                            {
                                item.transform.SetParent(bodyPartObj.transform);
                            }
                            break;
                        case BodyPartName.RTigh:
                            break;
                        case BodyPartName.RLeg:
                            break;
                        case BodyPartName.RFoot:
                            break;
                        case BodyPartName.LTigh:
                            break;
                        case BodyPartName.LLeg:
                            break;
                        case BodyPartName.LFoot:
                            break;
                        case BodyPartName.Hands:
                            break;
                        case BodyPartName.Foots:
                            currentBodyPart.ChangableItems.AddRange(clothChangableItems.Where(x => x.ClothPartName == ClothPartName.Shoes && x.CharacterName == characterTypeNameEnum));
                            newCharacter.CharacterData.Foots = currentBodyPart;
                            foreach (var item in currentBodyPart.ChangableItems)
                            {
                                item.transform.SetParent(bodyPartObj.transform);
                            }
                            break;
                        default:
                            break;
                    }
                    // DestroyImmediate removes the empty body part object right away instead of at
                    // the end of the frame.
                    if (currentBodyPart.ChangableItems.Count == 0)
                    {
                        DestroyImmediate(bodyPartObj);
                    }
                }
            }

        }

        /// <summary>
        /// Undoes the grouping from GenerateCharacter so the items can be sorted again.
        /// </summary>
        public void RestartCharacter()
        {
            var changableItems = m_characterTransform.GetComponentsInChildren<ChangableItem>().ToList();
            // SetParent keeps world positions, so items stay where they appear while leaving the
            // body part objects.
            changableItems.ForEach(x => x.transform.SetParent(m_characterTransform));
        }
    }
}
