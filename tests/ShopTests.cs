/*
 * Drives the in-app shop through its controller and the open IAP view: tab listing and prices,
 * updates run by ticks, purchases through an SDK call and its callback, and rewarded ads. Product
 * items are scene objects named with IdPrefix plus the product ID, so helpers find them by name
 * and strip the prefix to list them. Ad rewards also depend on the KdTool and AdsManager flags
 * that SceneTest resets before each test, and on the last-ads time kept by the IAP manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brarorix.Concept.Global.Ads;
using Brarorix.Concept.Global.Goods;
using Brarorix.Concept.Global.IAPManager;
using Brarorix.Concept.Menu.IAP;
using com.kdivs;
using UnityEngine;
using Xunit;

namespace Brarorix.Concept.Tests
{
    public class ShopTests : SceneTest
    {
        /// <summary>
        /// Every product object's name starts with this prefix, and ShownProducts cuts it off.
        /// </summary>
        private const string IdPrefix = "com.brarorix.concept.";
        private readonly IAPUIController controller;

        public ShopTests()
        {
            controller = scene.Context.Get<IAPUIController>();
            // The view is opened here so that each test starts on the Credits tab.
            scene.Context.Get<IAPView>().Open();
        }

        [Fact]
        public void TabsListTheirProductsByWeightWithPrices()
        {
            Assert.Equal("Credits", TextOf("SelectedTabText"));
            // The expected order is neither alphabetical nor by amount, so the list follows each
            // product's weight.
            Assert.Equal(new[] { "money90000_ftp", "money2000", "money22000", "money60000", "money420000_ftp", "money280000" },
                ShownProducts());
            Assert.Equal("60元", PriceOf("money90000_ftp"));

            controller.GemsButtonClicked();
            Assert.Equal(6, ShownProducts().Length);
            Assert.Equal("68元", PriceOf("gems900_ftp"));
            Assert.NotNull(scene.Find("GemsAds"));
            // Only the selected tab's ads item is in the scene.
            Assert.Null(scene.Find("CreditsAds"));

            controller.PackagesButtonClicked();
            Assert.Equal("pack_t2_ftp", ShownProducts()[0]);
            Assert.Equal("25元", PriceOf("pack_t2_ftp"));
            // The limited offer timer is expected to show under twelve hours left, with the
            // seconds changing.
            Assert.Matches(@"^11:59:\d\d$", TimerOf("pack_t1_lr"));
        }

        [Fact]
        public void FixedUpdatesShowAdsReadyAndReloadTheTabWhenAnOfferExpires()
        {
            controller.PackagesButtonClicked();
            // Backdating the expiry makes the next update pass drop this offer and reload the tab
            // with one product fewer.
            scene.Context.Get<IIAPManager>().GetInAppsOfType(IAPViewTab.Packages).First(i => i.Id == IdPrefix + "pack_m4_lr")
                .ExpireTime = DateTime.Now.AddSeconds(-1);
            Tick(60);
            Assert.Null(scene.Find(IdPrefix + "pack_m4_lr"));
            Assert.Equal(5, ShownProducts().Length);

            controller.CreditsButtonClicked();
            IAPItem adsItem = scene.Context.Get<IAPView>().CreditsAds;
            Assert.True(adsItem.FreePanel.activeSelf);
            // With no rewarded ad ready, the next updates must swap the free panel for the
            // inactive background.
            AdsManager.RewardReady = false;
            Tick(60);
            Assert.False(adsItem.FreePanel.activeSelf);
            Assert.True(adsItem.DisactiveBackgroundPanel.activeSelf);
        }

        [Fact]
        public void ClickAsksTheSdkAndItsCallbackGivesTheGoods()
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            // The SDK call writes its order line to the console, so output is captured and the
            // real console is put back even if the click throws.
            Console.SetOut(output);
            try
            {
                Click(IdPrefix + "money90000_ftp");
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("order qcpk3, price 1, 特惠金币90000个", output.ToString());
            // The click itself gives nothing, and the money only arrives when the callback names
            // the same product title.
            Assert.Equal(0, goods.Money);

            controller.ZjzBuySuccess("特惠金币90000个");
            Assert.Equal(90000, goods.Money);
            Assert.Equal("Money 90000", TextOf("RewardsText"));
            // The product's shown price is expected to change once it has been bought.
            Assert.Equal("78元", PriceOf("money90000_ftp"));
        }

        [Fact]
        public void BuyResultOpensTheRewardsOnlyOnSuccess()
        {
            var rewards = new List<IAPReward> { new IAPReward { RewardType = GoodsType.Crystalls, RewardCountOrId = 20 } };
            // A failed result carries the same rewards yet must not open RewardView.
            controller.OnBuyResult(new IAPResultEvent { Success = false, RewardList = rewards });
            Assert.False(scene.Find("RewardView").activeSelf);

            controller.OnBuyResult(new IAPResultEvent { Success = true, RewardList = rewards });
            Assert.Equal("Crystalls 20", TextOf("RewardsText"));
        }

        [Fact]
        public void WatchedAdGivesTheTabsRewardsOncePerCooldown()
        {
            Click("CreditsAds");
            Assert.Equal(1000, goods.Money);
            Assert.Equal("Money 1000", TextOf("RewardsText"));
            // The watched-videos counter is kept per day under a key formatted with the current
            // date.
            Assert.Equal(1, PlayerPrefs.GetInt(string.Format("DailyTasks.VideosWatched.{0:yyyy-MM-dd}", DateTime.Now), 0));

            Click("CreditsAds");
            Assert.Equal(1000, goods.Money);
            IAPItem adsItem = scene.Context.Get<IAPView>().CreditsAds;
            Assert.False(adsItem.ActiveBackgroundPanel.activeSelf);
            // The second click falls inside the cooldown, so nothing is given and the timer shows
            // under ten seconds left.
            Assert.Matches(@"^00:00:0\d$", adsItem.TimerComponent.text);

            // Moving the last ad 11 seconds into the past ends the cooldown. The cooldown holds
            // across tabs, since the Gems ad is only allowed after this.
            scene.Context.Get<IIAPManager>().SetLastAdsTime(DateTime.Now.AddSeconds(-11));
            controller.GemsButtonClicked();
            Click("GemsAds");
            Assert.Equal(5, goods.Crystalls);
        }

        [Fact]
        public void AdGivesNothingWhenBlockedNotReadyOrNotFinished()
        {
            // Each click is refused for a different reason: the KdTool flag is off, no ad is
            // ready, or the ad was skipped.
            KdTool.Black = 0;
            Click("CreditsAds");
            KdTool.Black = 1;
            AdsManager.RewardReady = false;
            Click("CreditsAds");
            AdsManager.RewardReady = true;
            AdsManager.Result = AdsResult.Skipped;
            Click("CreditsAds");

            Assert.Equal(0, goods.Money);
            Assert.False(scene.Find("RewardView").activeSelf);
            // No reward is given, yet the last-ads time has moved off its minimum value, so at
            // least one refused attempt still records it.
            Assert.NotEqual(DateTime.MinValue, scene.Context.Get<IIAPManager>().GetLastAdsTime());
        }

        private void Click(string name)
        {
            // The click is sent with null event data, so the item's handler must not read it.
            scene.Find(name).GetComponent<IAPItem>().OnPointerClick(null);
        }

        private string[] ShownProducts()
        {
            Transform place = scene.Context.Get<IAPView>().ItemsPlace;
            // Only active children count, which leaves out items hidden by an expired offer.
            return Enumerable.Range(0, place.childCount).Select(i => place.GetChild(i).gameObject)
                .Where(o => o.activeSelf).Select(o => o.name.Substring(IdPrefix.Length)).ToArray();
        }

        private string PriceOf(string product)
        {
            return scene.Find(IdPrefix + product).GetComponent<IAPItem>().PriceComponent.text;
        }

        private string TimerOf(string product)
        {
            return scene.Find(IdPrefix + product).GetComponent<IAPItem>().TimerComponent.text;
        }
    }
}
