/*
 * Objective panel that shows the target character's name. Show activates it and fades it in after
 * a two-second delay. Hide fades it out over half a second and then deactivates the object.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveUI : MonoBehaviour
{
    [SerializeField] private CanvasGroup m_canvasGroup;

    [SerializeField] private Text m_text;

    public void Initialize(string objectiveText)
    {
        m_text.text = objectiveText;
    }

    public void Show()
    {
        gameObject.SetActive(true);
        m_canvasGroup.DOFade(1, 0.5f).SetDelay(2); //GameManager Start event üzerinden kendisi tetikleyecek
    }

    public void Hide()
    {
        // Deactivating in OnComplete lets the fade finish before the object turns off.
        m_canvasGroup.DOFade(0, 0.5f).OnComplete(() => { gameObject.SetActive(false); });
    }
}
