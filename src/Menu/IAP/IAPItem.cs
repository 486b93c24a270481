/*
 * Displays one in-app purchase tile. SetInAppItem fills in the image, recommend badge,
 * special-offer tag and price text, after which SetTimer and SetActiveState switch the timer, free
 * and background panels. Clicking the tile passes the stored product id to the callback given to
 * SetInAppItem, so SetInAppItem must run before any click. For listed product ids the caller's
 * price text is replaced with a fixed string. For ids ending in _ftp, a PlayerPrefs flag picks
 * between two strings: the lower one while the flag reads 0 (its default) and the higher one
 * otherwise.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Brarorix.Concept.Menu.IAP
{
    public class IAPItem : MonoBehaviour, IPointerClickHandler
    {
#pragma warning disable CS0649
        /// <summary>
        /// Two digits each for hours, minutes and seconds, e.g. 1 h 5 min 9 s gives "01:05:09".
        /// TimeSpan.Hours excludes whole days, so 26 hours shows as "02:00:00".
        /// </summary>
        private const string TimerFormat = "{0:00}:{1:00}:{2:00}";

        public Image InAppImageComponent;

        public GameObject RecommendObject;

        public Image SpecialOfferImageComponent;
        public Text SpecialOfferTextComponent;
        public Text TimerComponent;

        public Text PriceComponent;

        public GameObject ActiveBackgroundPanel;
        public GameObject DisactiveBackgroundPanel;

        public GameObject PricePanel;
        public GameObject FreePanel;
#pragma warning restore CS0649

        private string curId;
        private Action<string> onClick;
        private bool isRecommended;

        public void SetInAppItem(string inAppId, string price, Sprite contentSprite, bool isRecommended,
                                 Color specialOfferColor, string specialOfferText, Action<string> onClickCallback)
        {
            Debug.Log("====> IAPItem.SetInAppItem ==inAppID==" + inAppId + "==price==" + price + "==specialOfferText==="+specialOfferText);
            
            // The id checks are separate ifs on distinct ids, so at most one matches. Any id not
            // listed keeps the price string passed in.
            if (inAppId.Equals("com.brarorix.concept.money2000"))
            {
                price = "6元";
            }
            if (inAppId.Equals("com.brarorix.concept.money22000"))
            {
                price = "30元";
            }
            if (inAppId.Equals("com.brarorix.concept.money90000_ftp"))
            {
                // If the key was never stored, GetInt returns 0 and "60元" is shown; any other
                // stored value shows "78元". The other _ftp ids follow the same rule with their own
                // keys.
                if(PlayerPrefs.GetInt("90000_ftp_firsttime",0)==0)
                {
                    price = "60元";
                }
                else
                {
                    price = "78元";
                }
            }
            if (inAppId.Equals("com.brarorix.concept.money60000"))
            {
                price = "60元";
            }
            if (inAppId.Equals("com.brarorix.concept.money420000_ftp"))
            {
                if(PlayerPrefs.GetInt("420000_ftp_firsttime",0)==0)
                {
                    price = "98元";
                }
                else
                {
                    price = "128元";
                }
            }
            if (inAppId.Equals("com.brarorix.concept.money280000"))
            {
                price = "98元";
            }

            if (inAppId.Equals("com.brarorix.concept.gems20"))
            {
                price = "6元";
            }
            if (inAppId.Equals("com.brarorix.concept.gems220"))
            {
                price = "30元";
            }
            if (inAppId.Equals("com.brarorix.concept.gems900_ftp"))
            {
                if(PlayerPrefs.GetInt("900_ftp_firsttime",0)==0)
                {
                    price = "68元";
                }
                else
                {
                    price = "88元";
                }
                
            }
            if (inAppId.Equals("com.brarorix.concept.gems600"))
            {
                price = "68元";
            }
            if (inAppId.Equals("com.brarorix.concept.gems4200_ftp"))
            {
                if(PlayerPrefs.GetInt("4200_ftp_firsttime",0)==0)
                {
                    price = "98元";
                }
                else
                {
                    price = "128元";
                }
            }
            if (inAppId.Equals("com.brarorix.concept.gems2800"))
            {
                price = "98元";
            }

            if (inAppId.Equals("com.brarorix.concept.pack_t1_lr"))
            {
                price = "15元";
            }
            if (inAppId.Equals("com.brarorix.concept.pack_m4_lr"))
            {
                price = "30元";
            }
            if (inAppId.Equals("com.brarorix.concept.pack_t3_l11"))
            {
                price = "23元";
            }
            if (inAppId.Equals("com.brarorix.concept.pack_t2_ftp"))
            {
				if(PlayerPrefs.GetInt("t2_ftp_firsttime",0)==0)
                {
                    price = "25元";
                }
                else
                {
                    price = "30元";
                }
            }
            if (inAppId.Equals("com.brarorix.concept.pack_lootboxes"))
            {
                price = "60元";
            }
            if (inAppId.Equals("com.brarorix.concept.pack_items"))
            {
                price = "30元";
            }
            // The timer stays hidden until SetTimer is called for this tile.
            TimerComponent.gameObject.SetActive(false);
            curId = inAppId;
            InAppImageComponent.sprite = contentSprite;
            this.isRecommended= isRecommended;
            RecommendObject.SetActive(isRecommended);
            
            // The offer tag is shown only for non-empty text, but its colour and text are assigned
            // even when it is hidden.
            SpecialOfferImageComponent.gameObject.SetActive(!string.IsNullOrEmpty(specialOfferText));
            SpecialOfferImageComponent.color = specialOfferColor;
            SpecialOfferTextComponent.text = specialOfferText;

            onClick = onClickCallback;

            // Each setup returns the tile to the paid state; only SetTimer can show FreePanel.
            PricePanel.SetActive(true);
            FreePanel.SetActive(false);

            PriceComponent.text = price;
        }

        public void SetTimer(TimeSpan time)
        {
            // SetTimer always makes the timer visible, whatever time it is given.
            if(!TimerComponent.gameObject.activeSelf)
            {
                TimerComponent.gameObject.SetActive(true);
            }
            // TimeSpan.MaxValue means no countdown: the text is blank and neither the free panel
            // nor the badge is shown.
            if (TimeSpan.MaxValue == time)
            {
                TimerComponent.text = string.Empty;
                FreePanel.SetActive(false);
                RecommendObject.SetActive(false);
            }
            else if (time > TimeSpan.Zero)
            {
                // Remaining time is still positive, so the countdown is shown and the tile is not
                // yet free.
                TimerComponent.text = string.Format(TimerFormat, time.Hours, time.Minutes, time.Seconds);
                FreePanel.SetActive(false);
                RecommendObject.SetActive(false);
            }
            else
            {
                // Zero or negative time means the free offer is ready, so the free panel and
                // recommend badge are shown.
                TimerComponent.text = string.Empty;
                FreePanel.SetActive(true);
                RecommendObject.SetActive(true);
            }
        }

        public void SetActiveState(bool isActive)
        {
            ActiveBackgroundPanel.SetActive(isActive);
            DisactiveBackgroundPanel.SetActive(!isActive);
            // The timer is visible only on inactive tiles, so SetActiveState(true) hides a timer
            // that SetTimer showed earlier. The last of the two calls decides.
            TimerComponent.gameObject.SetActive(!isActive);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // Reports the id saved by the latest SetInAppItem call.
            onClick.Invoke(curId);
        }
    }
}
