/*
 * Empty component that holds no state or behavior of its own.
 */
using UnityEngine;

namespace DressForWork
{
    public class CharacterManager : MonoBehaviour
    {
    }
}
