// Stand-in for EPOOutline: an outline is a behaviour that is switched on and off.
using UnityEngine;

namespace EPOOutline
{
    public class Outlinable : MonoBehaviour
    {
    }
}
