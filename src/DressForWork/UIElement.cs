/*
 * One clickable character icon. Select and UnSelect fade its selection image in or out over half a
 * second, and CharacterName is the character it stands for, set by UIController.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace DressForWork
{
    public class UIElement : MonoBehaviour
    {
        public Button Button;
        public Image Image;
        public Image Background;
        public Image Selection;
        public CharacterName CharacterName;

        public void Select()
        {
            Selection.DOFade(1, 0.5f);
        }

        public void UnSelect()
        {
            Selection.DOFade(0, 0.5f);
        }
    }
}
