/*
 * Builds character hierarchies from object names under one root transform. GenerateCharacter tags
 * each existing ClothPart by parsing its name. It then creates a child per CharacterName value
 * holding a Character, and under that a child per ClothPartName value holding a new ClothPart.
 * Matching tagged parts fill the Character's slot list and the new ClothPart's object list.
 * RestartCharacter moves every ClothPart back directly under the root.
 */
using MatchBeauty;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MatchBeauty
{
    public class CharacterCreator : MonoBehaviour
    {
        [SerializeField] private Transform m_characterTransform;

        public void GenerateCharacter()
        {
            // The list is taken before anything is created, so every later filter sees only parts
            // that already existed.
            List<ClothPart> clothParts = m_characterTransform.GetComponentsInChildren<ClothPart>().ToList();
            clothParts.ForEach(x =>
            {
                // A name like X_Hair_2 splits into X, Hair and 2. The first segment must be a
                // CharacterName member and the second a ClothPartName member, or Enum.Parse
                // throws. A name with no underscore makes s[1] throw.
                var s = x.name.Split('_');
                x.ClothPartName = (ClothPartName)Enum.Parse(typeof(ClothPartName), s[1]);
                x.CharacterName = (CharacterName)Enum.Parse(typeof(CharacterName), s[0]);
            });
            // Every CharacterName member gets a character object, even one with no matching parts,
            // whose slot lists then end up empty.
            var characterTypeNames = Enum.GetNames(typeof(CharacterName));
            foreach (var characterTypeName in characterTypeNames)
            {
                var characterTypeNameEnum = (CharacterName)Enum.Parse(typeof(CharacterName), characterTypeName);
                GameObject characterObject = new GameObject(characterTypeName);
                characterObject.transform.SetParent(m_characterTransform);
                Character character = characterObject.AddComponent<Character>();
                character.CharacterName = characterTypeNameEnum;

                var clothPartNames = Enum.GetNames(typeof(ClothPartName));
                foreach (var clothPartName in clothPartNames)
                {
                    var clothPartNameEnum = (ClothPartName)Enum.Parse(typeof(ClothPartName), clothPartName);

                    GameObject clothPartObject = new GameObject(clothPartName);
                    clothPartObject.transform.SetParent(characterObject.transform);

                    ClothPart clothPart = clothPartObject.AddComponent<ClothPart>();

                    clothPart.CharacterName = characterTypeNameEnum;
                    clothPart.ClothPartName = clothPartNameEnum;

                    clothPart.ClothPartGameObject = new List<GameObject>();

                    // Only these five slots set a Character list. Each slot gets a new list, so
                    // any earlier contents are discarded.
                    switch (clothPartNameEnum)
                    {
                        case ClothPartName.Hair:
                            character.Hair = new List<ClothPart>();
                            character.Hair.AddRange(clothParts.Where(x => x.CharacterName == characterTypeNameEnum && x.ClothPartName == clothPartNameEnum).ToList());
                            break;

                        case ClothPartName.UpperBody:
                            character.UpperBody = new List<ClothPart>();
                            character.UpperBody.AddRange(clothParts.Where(x => x.CharacterName == characterTypeNameEnum && x.ClothPartName == clothPartNameEnum).ToList());
                            break;

                        case ClothPartName.LowerBody:
                            character.LowerBody = new List<ClothPart>();
                            character.LowerBody.AddRange(clothParts.Where(x => x.CharacterName == characterTypeNameEnum && x.ClothPartName == clothPartNameEnum).ToList());
                            break;

                        case ClothPartName.Shoes:
                            character.Shoes = new List<ClothPart>();
                            character.Shoes.AddRange(clothParts.Where(x => x.CharacterName == characterTypeNameEnum && x.ClothPartName == clothPartNameEnum).ToList());
                            break;

                        case ClothPartName.Bag:
                            character.Bag = new List<ClothPart>();
                            character.Bag.AddRange(clothParts.Where(x => x.CharacterName == characterTypeNameEnum && x.ClothPartName == clothPartNameEnum).ToList());
                            break;
                    }

                    // The Character lists hold the original tagged ClothPart components, while the
                    // generated ClothPart holds their GameObjects.
                    clothParts.Where(x => x.CharacterName == characterTypeNameEnum && x.ClothPartName == clothPartNameEnum).ToList().ForEach(x =>
                        {
                            clothPart.ClothPartGameObject.Add(x.gameObject);
                        });
                }
            }
        }

        public void RestartCharacter()
        {
            // Only ClothPart transforms are reparented, including those created by
            // GenerateCharacter. The generated character and slot objects stay in place.
            List<ClothPart> clothParts = m_characterTransform.GetComponentsInChildren<ClothPart>().ToList();
            clothParts.ForEach(x => x.transform.SetParent(m_characterTransform));
        }
    }
}
