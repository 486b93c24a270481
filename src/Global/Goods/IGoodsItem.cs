/*
 * A goods item with a value of type T, its bounds, saving and an event.
 */
namespace Brarorix.Concept.Global.Goods
{
    public interface IGoodsItem<T> : IGoodsBase
    {
        T MaxValue { get; }

        T MinValue { get; }

        T GetItemValue();

        void SetItemValue(T value);

        void ChangeItemValue(T amount);

        void SaveGoodsItem();

        GoodsEventBase GetGoodsItemEvent();
    }
}
