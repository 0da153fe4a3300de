/*
 * Holds a runner's body and outfit state. ChangeClothPartByCharacterName finds the Character whose
 * data carries the chosen name. For one slot, it hides that slot's pieces on every other
 * character, shows the chosen character's pieces and records the selection that
 * JudgementController scores at the finish.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DressForWork
{
    public class Player : MonoBehaviour
    {
        public Character Character;
        public PlayerMove PlayerMove;
        public Animator Animator;

        /// <summary>
        /// Set by ChangeClothPartByCharacterName. JudgementController scores a slot left null as
        /// zero.
        /// </summary>
        public BodyPart SelectedHair, SelectedUpperBody, SelectedLowerBody, SelectedShoes;

        public CharacterName currentCharacterName;

        public List<Character> Characters;

        public void ChangeClothPartByCharacterName(CharacterName characterName, ClothPartName clothPartName)
        {
            // Find returns null when no entry has this name, and the switch uses Character without
            // a check. Every CharacterName that can be picked therefore needs an entry in
            // Characters.
            this.Character = Characters.Find(x => x.CharacterData.CharacterName == characterName);

            switch (clothPartName)
            {
                case ClothPartName.Hair:
                    // Every other character's hair is hidden, while the chosen one's is skipped
                    // and then enabled below.
                    Characters.ForEach(x => { if (!x.CharacterData.Hair.Equals(Character.CharacterData.Hair)) x.CharacterData.Hair.gameObject.SetActive(false); });
                    SelectedHair = Character.CharacterData.Hair;
                    Character.CharacterData.Hair.gameObject.SetActive(true);
                    break;
                // The upper body covers head, neck and chest pieces switched together. Only
                // HeadStuff is recorded as the selection, so judging uses its character type.
                case ClothPartName.UpperBody:
                    Characters.ForEach(x =>
                    {
                        if (!x.CharacterData.HeadStuff.Equals(Character.CharacterData.HeadStuff)) x.CharacterData.HeadStuff.gameObject.SetActive(false);
                        if (!x.CharacterData.NeckStuff.Equals(Character.CharacterData.NeckStuff)) x.CharacterData.NeckStuff.gameObject.SetActive(false);
                        if (!x.CharacterData.Chest.Equals(Character.CharacterData.Chest)) x.CharacterData.Chest.gameObject.SetActive(false);
                    });
                    SelectedUpperBody = Character.CharacterData.HeadStuff;

                    Character.CharacterData.HeadStuff.gameObject.SetActive(true);
                    Character.CharacterData.NeckStuff.gameObject.SetActive(true);
                    Character.CharacterData.Chest.gameObject.SetActive(true);
                    break;
                case ClothPartName.LowerBody:
                    Characters.ForEach(x => { if (!x.CharacterData.Hip.Equals(Character.CharacterData.Hip)) x.CharacterData.Hip.gameObject.SetActive(false); });
                    SelectedLowerBody = Character.CharacterData.Hip;
                    Character.CharacterData.Hip.gameObject.SetActive(true);
                    break;
                case ClothPartName.Shoes:
                    Characters.ForEach(x => { if (!x.CharacterData.Foots.Equals(Character.CharacterData.Foots)) x.CharacterData.Foots.gameObject.SetActive(false); });
                    SelectedShoes = Character.CharacterData.Foots;
                    Character.CharacterData.Foots.gameObject.SetActive(true);
                    break;
            }

            // This is set even for a slot value that no case handles, where only Character
            // changes.
            currentCharacterName = characterName;
        }
    }   
}
