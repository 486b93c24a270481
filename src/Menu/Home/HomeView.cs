/*
 * Drives the home menu screen: it shows one news entry at a time, with a row of pooled pin markers
 * that highlights the current entry, and routes button presses to other injected views. The
 * controller has to call SetNewsCount before SetNews, because SetNews indexes into the pin list
 * that SetNewsCount fills. A horizontal swipe on the news scroll area becomes a next or previous
 * request sent back through controller.NewsSwitched. Close hands every pin back to the pool and
 * clears the selection, so the next opening starts with an empty pin row.
 */
using System.Collections.Generic;
using Brarorix.Concept.Common.BaseUIClasses;
using Brarorix.Concept.Common.Pool;
using Brarorix.Concept.Global;
using Brarorix.Concept.Menu.DailyReward;
using Brarorix.Concept.Menu.IAP;
using Brarorix.Concept.Menu.Loadout;
using Brarorix.Concept.Menu.Options;
using Brarorix.Injectro.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Brarorix.Concept.Menu.Home
{
    public class HomeView : BaseView, IHomeView
    {
#pragma warning disable 0649
        public Image NewTrophiesImage;

        [Header("News:")]
        public ScrollRect NewsScrollRect;

        public Image NewsImage;
        public Text NewsHeader;
        public Text NewsDescription;
        public RectTransform PinsPlace;
        public NewsPinItem PinItemPrefab;

        [Inject] private IHomeUIController controller;
        [Inject] private IOptionsView optionsView;
        [Inject] private ILoadoutView loadoutView;
        [Inject] private IPoolManager poolManager;
        [Inject] private IDailyRewardView dailyRewardView;
        [Inject] private IIAPView iapView;
#pragma warning restore 0649

        private const string VkontakteURL = "";
        private const string FacebookURL = "";
        private const string FeedbackEmail = "";
        /// <summary>
        /// On release, the scroll content must sit more than 50 units from the origin in either
        /// direction to count as a swipe.
        /// </summary>
        private const int MinScrollValueForSwitch = 50;
        /// <summary>
        /// After a swipe the content is jumped 1000 units to the opposite side, away from the
        /// direction it was dragged.
        /// </summary>
        private const int ScrollContentOutboardValue = 1000;
        /// <summary>
        /// Cooldown in seconds between accepted swipes.
        /// </summary>
        private const float TimeBetweenNewsChange = 0.5f;

        /// <summary>
        /// Time.time of the last accepted swipe. It starts at 0, so swipes in the first half second
        /// of play are ignored.
        /// </summary>
        private float lastChangeNewsTime;
        private readonly List<NewsPinItem> pinItems = new List<NewsPinItem>();
        /// <summary>
        /// -1 means no pin is highlighted, and SetNews checks for it before clearing the old
        /// highlight.
        /// </summary>
        private int lastSelectedPinIndex = -1;

        public override void Close()
        {
            // The trophies badge is hidden on close and stays hidden until
            // ActivateNewTrophiesImage runs again.
            NewTrophiesImage.gameObject.SetActive(false);
            DeInitPins();
            base.Close();
        }

        public override IUIController GetCurrentController()
        {
            return controller;
        }

        public override ViewType GetViewType()
        {
            return ViewType.Content;
        }

        public void SetNewsCount(int count)
        {
            // Pins are appended without clearing the list, so two calls without a Close in between
            // leave both sets in the row.
            for (int i = 0; i < count; i++)
            {
                NewsPinItem newsPinItem = poolManager.GetFromPool(PinItemPrefab);
                // The pin is reparented under PinsPlace and its local scale and position are
                // reset, so transform values from an earlier use do not carry over.
                newsPinItem.transform.SetParent(PinsPlace);
                newsPinItem.transform.localScale = Vector3.one;
                newsPinItem.transform.localPosition = Vector3.zero;
                newsPinItem.SetSelected(false);
                pinItems.Add(newsPinItem);
            }
        }

        public void SetNews(Sprite image, string header, string description, int newsIndex)
        {
            Debug.Log("====> HomeView.SetNews");
            
            // The old pin is unhighlighted before the new one is marked. newsIndex must lie in
            // 0..pinItems.Count-1, or the list indexer throws.
            if (lastSelectedPinIndex != -1)
            {
                pinItems[lastSelectedPinIndex].SetSelected(false);
            }
            NewsImage.sprite = image;
            NewsHeader.text = header;
            NewsDescription.text = description;
            lastSelectedPinIndex = newsIndex;
            pinItems[newsIndex].SetSelected(true);
        }

        public void ActivateNewTrophiesImage()
        {
            NewTrophiesImage.gameObject.SetActive(true);
        }

        public void NewsScrollPointerUp()
        {
            // A release within 0.5 s of the last accepted swipe is ignored.
            if (Time.time - lastChangeNewsTime <= TimeBetweenNewsChange)
            {
                return;
            }
            // Dead zone: a release at x = 30 (or -30) leaves the news unchanged.
            if (NewsScrollRect.content.anchoredPosition.x >= -MinScrollValueForSwitch && NewsScrollRect.content.anchoredPosition.x <= MinScrollValueForSwitch)
            {
                return;
            }
            // Example: release at x = 120 gives isNext = true, so the content jumps to x = -1000
            // and NewsSwitched(true) is sent; at x = -80 it jumps to x = 1000 with isNext false.
            // The y position is kept.
            bool isNext = NewsScrollRect.content.anchoredPosition.x > MinScrollValueForSwitch;
            float xValue = isNext ? -ScrollContentOutboardValue : ScrollContentOutboardValue;
            float yValue = NewsScrollRect.content.anchoredPosition.y;
            NewsScrollRect.content.anchoredPosition = new Vector2(xValue, yValue);
            controller.NewsSwitched(isNext);
            lastChangeNewsTime = Time.time;
        }

        public void PackagesClick()
        {
            iapView.Open(Global.IAPManager.IAPViewTab.Packages);
        }

        public void TrophiesClick()
        {
        }

        public void OptionsClick()
        {
            optionsView.Open();
        }

        public void PlayClick()
        {
            loadoutView.Open();
        }

        public void DailyRewardClick()
        {
            dailyRewardView.Open();
        }

        public void FeedbackClick()
        {
        }

        public void VkontakteClick()
        {
        }

        public void FacebookClick()
        {
        }

        /// <summary>
        /// Returns every pin to the pool and resets the selection marker, so a later SetNewsCount
        /// rebuilds the row from empty.
        /// </summary>
        private void DeInitPins()
        {
            for (int i = 0; i < pinItems.Count; i++)
            {
                poolManager.ReturnToPool(pinItems[i]);
            }
            pinItems.Clear();
            lastSelectedPinIndex = -1;
        }
    }
}
