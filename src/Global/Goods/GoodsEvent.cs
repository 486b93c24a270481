/*
 * The event of a goods item, carrying the item's value as a T.
 */
namespace Brarorix.Concept.Global.Goods
{
    public class GoodsEvent<T> : GoodsEventBase
    {
        public T Value;
    }
}
