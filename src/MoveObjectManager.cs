/*
 * Collects every MoveObject in the scene and gives each a back-reference to this manager. One
 * dragged object can disable the rest until the left button is released. On release, all objects
 * not marked IsRightChoose are re-enabled.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System;

public class MoveObjectManager : MonoBehaviour
{
    [SerializeField] private List<MoveObject> m_moveObjects;

    public void Initialize()
    {
        // FindObjectsOfType skips inactive objects, so MoveObjects that are inactive at this call
        // are never managed.
        m_moveObjects = FindObjectsOfType<MoveObject>().ToList();
        m_moveObjects.ForEach(x => x.Initalize(this));
    }

    public void DisableOtherMoveObject(MoveObject moveObject)
    {
        m_moveObjects.ForEach(x =>
        {
            if (!x.Equals(moveObject))
                x.enabled = false;
        });
    }

    public void EnableAllMoveObject()
    {
        m_moveObjects.ForEach(x =>
        {
            if (!x.IsRightChoose)
                x.enabled = true;
        });
    }

    private void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            EnableAllMoveObject();
        }
    }
}
