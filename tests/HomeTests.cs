/*
 * Drives the home screen's news carousel and buttons through its public handlers. Release moves
 * the scroll content and calls the pointer-up handler. From this, a swipe past 50 units after
 * enough ticks moves forward for positive x and back for negative x, wrapping at both ends. The
 * pin row lights the pin of the current news item. The pins are expected to survive closing and
 * reopening as the same inactive-then-active children.
 */
using System.Linq;
using Brarorix.Concept.Menu.Home;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Brarorix.Concept.Tests
{
    public class HomeTests : SceneTest
    {
        /// <summary>
        /// Found by name in the scene built by SceneTest, so every test starts on the first news
        /// item.
        /// </summary>
        private readonly HomeView home;

        public HomeTests()
        {
            home = scene.Find("HomeView").GetComponent<HomeView>();
        }

        [Fact]
        public void SwipePastFiftyUnitsSwitchesToNextOrPreviousNews()
        {
            Assert.Equal("New weapons", TextOf("NewsHeader"));
            Assert.Equal(new[] { true, false, false }, LitPins());

            Release(120, 30);
            Assert.Equal("Daily reward", TextOf("NewsHeader"));
            Assert.Equal(new[] { false, true, false }, LitPins());

            // Going back from the first item wraps around to the last one, and going forward from
            // the last wraps back to the first.
            Release(-120, 30);
            Release(-120, 30);
            Assert.Equal("Limited packs", TextOf("NewsHeader"));
            Assert.Equal(new[] { false, false, true }, LitPins());

            Release(120, 30);
            Assert.Equal("New weapons", TextOf("NewsHeader"));
        }

        [Fact]
        public void ShortDragOrQuickReleaseSwitchesNothing()
        {
            // Each of these calls is refused for a different reason: 20 ticks is too quick a
            // release, and 50 units is not past the threshold in either direction.
            Release(120, 20);
            Release(50, 30);
            Release(-50, 30);
            Assert.Equal("New weapons", TextOf("NewsHeader"));

            Release(120, 30);
            // This release comes only 20 ticks after the last one, so the earlier 30 ticks do not
            // count towards it and it is refused.
            Release(120, 20);
            Assert.Equal("Daily reward", TextOf("NewsHeader"));
        }

        [Fact]
        public void CloseHandsPinsBackAndReopenReusesThem()
        {
            NewsPinItem[] pins = Pins();
            Assert.False(home.NewTrophiesImage.gameObject.activeSelf);
            home.ActivateNewTrophiesImage();
            Assert.True(home.NewTrophiesImage.gameObject.activeSelf);

            home.Close();
            Assert.False(home.NewTrophiesImage.gameObject.activeSelf);
            // Pins counts only active children, so closing is expected to deactivate the pins, not
            // leave them lit.
            Assert.Empty(Pins());

            home.Open();
            // Reopening must hand back the same components, and the child count shows that no
            // extra pins were made.
            Assert.Equal(pins, Pins());
            Assert.Equal(3, home.PinsPlace.childCount);
            Assert.Equal(new[] { true, false, false }, LitPins());
        }

        [Fact]
        public void ButtonsOpenShopOnPackagesAndOtherScreens()
        {
            home.PackagesClick();
            Assert.Equal("Packages", TextOf("SelectedTabText"));
            Assert.NotNull(scene.Find("com.brarorix.concept.pack_items"));

            home.OptionsClick();
            home.PlayClick();
            home.DailyRewardClick();
            Assert.True(scene.Find("OptionsView").activeSelf);
            Assert.True(scene.Find("LoadoutView").activeSelf);
            Assert.True(scene.Find("DailyRewardView").activeSelf);
        }

        private void Release(float x, int ticks)
        {
            // Ticks go first so that time passes before the release, and the position must be set
            // before the pointer-up handler reads it.
            Tick(ticks);
            scene.Find("NewsScrollRect").GetComponent<ScrollRect>().content.anchoredPosition = new Vector2(x, 0);
            home.NewsScrollPointerUp();
        }

        private NewsPinItem[] Pins()
        {
            Transform pinsPlace = home.PinsPlace;
            // Inactive children are skipped because closed pins stay under PinsPlace.
            return Enumerable.Range(0, pinsPlace.childCount).Select(i => pinsPlace.GetChild(i).gameObject)
                .Where(o => o.activeSelf).Select(o => o.GetComponent<NewsPinItem>()).ToArray();
        }

        private bool[] LitPins()
        {
            return Pins().Select(pin => pin.SelectedImage.gameObject.activeSelf).ToArray();
        }
    }
}
