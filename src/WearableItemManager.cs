/*
 * Calls Initialize on each serialized WearableItem, recording desk positions and linking their
 * MoveObjects.
 */
using System.Collections.Generic;
using MatchBeauty;
using UnityEngine;

public class WearableItemManager : MonoBehaviour
{
    [SerializeField] private List<WearableItem> m_wearableItems;

    public void Initiazlie()
    {
        m_wearableItems.ForEach(x => x.Initialize());
    }
}
