/*
 * Switches an EPOOutline Outlinable on and off. The outline starts disabled in Start and is then
 * toggled by HighLight and UnHighLight.
 */
using UnityEngine;
using EPOOutline;
using DG.Tweening;

public class Highlighter : MonoBehaviour
{
    [SerializeField] private Outlinable outlinable;

    private Tween m_tween;

    private void Start()
    {
        outlinable.enabled = false;
    }

    public void HighLight()
    {
        outlinable.enabled = true;
    }

    public void UnHighLight()
    {
        outlinable.enabled = false;
    }
}
