/*
 * Scriptable asset, created from the CharactersData entry in the editor's asset menu, that stores
 * one Character reference together with a list of its icon entries.
 */
using DressForWork;
using System.Collections.Generic;
using UnityEngine;

namespace DressForWork
{
    [CreateAssetMenu(fileName = "CharactersData", menuName = "CharactersData", order = 1)]

    public class CharactersData : ScriptableObject
    {
        public Character Character;
        public List<CharacterIcon> CharacterSprites = new List<CharacterIcon>();

        public void AddCharacterToCharacterData()
        {

        }
    }
}
