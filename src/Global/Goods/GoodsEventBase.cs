namespace Brarorix.Concept.Global.Goods
{
    /// <summary>
    /// The event of one goods item; a listener casts it to GoodsEvent&lt;T&gt; for the value.
    /// </summary>
    public abstract class GoodsEventBase
    {
        public GoodsType GoodsType;
    }
}
