/*
 * Component whose only method, Initizlize, has an empty body.
 */
using MatchBeauty;
using UnityEngine;


public class QueueManager : MonoBehaviour
{
    public void Initizlize()
    {

    }
}
