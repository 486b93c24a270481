/*
 * A pin marker in the news row that shows or hides its SelectedImage child to mark the current
 * news entry.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Brarorix.Concept.Menu.Home
{
    public class NewsPinItem : MonoBehaviour
    {
#pragma warning disable 0649
        public Image SelectedImage;
#pragma warning restore 0649

        public void SetSelected(bool isSelected)
        {
            SelectedImage.gameObject.SetActive(isSelected);
        }
    }
}
