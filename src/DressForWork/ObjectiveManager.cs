/*
 * Holds a single CharacterName as an objective value for other code to read.
 */
using UnityEngine;

namespace DressForWork
{
    public class ObjectiveManager : MonoBehaviour
    {
        public CharacterName Objective;
    }

}
