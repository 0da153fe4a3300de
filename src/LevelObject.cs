/*
 * Holds two public GameObject references, a source object and its clone.
 */
using UnityEngine;

public class LevelObject : MonoBehaviour
{
    public GameObject SourceObject;
    public GameObject ClonedObject;
}
