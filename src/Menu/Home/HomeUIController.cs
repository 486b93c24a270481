/*
 * Headers and descriptions are parallel arrays read at one index, and the header count serves as
 * the news count. Opening tells the view the count and resets to the first item. Each switch moves
 * the index, and every item shown is pushed to the view with its index.
 */
using Brarorix.Concept.Common.BaseUIClasses;
using Brarorix.Injectro.Core;
using UnityEngine;

namespace Brarorix.Concept.Menu.Home
{
    /// <summary>
    /// Feeds the home view's news carousel; switching wraps around at both ends.
    /// </summary>
    public class HomeUIController : BaseUIController, IHomeUIController
    {
        [Inject] private IHomeView view;

        private readonly string[] newsHeaders =
        {
            "New weapons",
            "Daily reward",
            "Limited packs"
        };

        private readonly string[] newsDescriptions =
        {
            "The M4, the MATEBA and the AK47 wait in the shop.",
            "Come back every day to claim your reward.",
            "Limited packs are in the shop for a short time only."
        };

        private readonly Sprite newsImage = new Sprite();
        private int currentNewsIndex;

        public override void OnOpen()
        {
            base.OnOpen();
            view.SetNewsCount(newsHeaders.Length);
            currentNewsIndex = 0;
            ShowCurrentNews();
        }

        public void NewsSwitched(bool isNext)
        {
            // Adding Length - 1 steps back by one without a negative remainder. With 3 items,
            // going back from 0 gives (0 + 2) % 3 = 2, and going next from 2 gives 3 % 3 = 0.
            currentNewsIndex = (currentNewsIndex + (isNext ? 1 : newsHeaders.Length - 1)) % newsHeaders.Length;
            ShowCurrentNews();
        }

        private void ShowCurrentNews()
        {
            view.SetNews(newsImage, newsHeaders[currentNewsIndex], newsDescriptions[currentNewsIndex], currentNewsIndex);
        }
    }
}
