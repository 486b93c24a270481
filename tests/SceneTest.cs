using Brarorix.Concept.Example;
using Brarorix.Concept.Global.Ads;
using Brarorix.Concept.Global.Goods;
using com.kdivs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-ins keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Brarorix.Concept.Tests
{
    /// <summary>
    /// Each test starts over empty preferences and the stand-ins' first answers, on the scene that
    /// the start builds.
    /// </summary>
    public abstract class SceneTest
    {
        protected readonly Scene scene;
        protected readonly IGoodsManager goods;

        protected SceneTest()
        {
            PlayerPrefs.DeleteAll();
            Time.time = 0;
            KdTool.Black = 1;
            AdsManager.RewardReady = true;
            AdsManager.Result = AdsResult.Finished;
            scene = new Scene();
            goods = scene.Context.Get<IGoodsManager>();
        }

        protected string TextOf(string name)
        {
            return scene.Find(name).GetComponent<Text>().text;
        }

        protected void Tick(int count)
        {
            for (int i = 0; i < count; i++)
                scene.Tick();
        }
    }
}
