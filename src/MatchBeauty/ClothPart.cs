/*
 * Tags a cloth slot with its character and part enums and holds the GameObjects belonging to that
 * slot. It also stores a MoveObject reference set through SetWearableItem.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Scripting;

namespace MatchBeauty
{
    public class ClothPart : MonoBehaviour
    {
        public CharacterName CharacterName;
        public ClothPartName ClothPartName;
        public List<GameObject> ClothPartGameObject;
        public MoveObject MoveObject;
        public BoxCollider BoxCollider;

        public void SetWearableItem(MoveObject moveObject)
        {
            this.MoveObject = moveObject;
        }
    }
}
