/*
 * Home view that takes the news count and shows a news item with its index.
 */
using UnityEngine;

namespace Brarorix.Concept.Menu.Home
{
    public interface IHomeView
    {
        void SetNewsCount(int count);

        void SetNews(Sprite image, string header, string description, int newsIndex);
    }
}
