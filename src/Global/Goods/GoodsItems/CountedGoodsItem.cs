/*
 * A goods item holding one count, saved as its decimal text. Every set or change is clamped
 * between MinValue, which is 0 from the base, and the maximum the subclass passes in.
 */
using System;

namespace Brarorix.Concept.Global.Goods.GoodsItems
{
    /// <summary>
    /// A count of goods, kept between 0 and the item's maximum.
    /// </summary>
    public abstract class CountedGoodsItem : GoodsItemBase<int>
    {
        private readonly int maxValue;

        protected CountedGoodsItem(GoodsType goodsType, int maxValue) : base(goodsType)
        {
            this.maxValue = maxValue;
        }

        public override int MaxValue
        {
            get { return maxValue; }
        }

        public override void SetItemValue(int newValue)
        {
            // With a maximum of 99, setting 120 stores 99 and setting -5 stores 0; nothing is
            // saved here, so callers save with SaveGoodsItem.
            value = Math.Max(MinValue, Math.Min(MaxValue, newValue));
        }

        public override void ChangeItemValue(int amount)
        {
            SetItemValue(value + amount);
        }

        protected override int GetDefaultValue()
        {
            return 0;
        }

        protected override int Parse(string saved)
        {
            return int.Parse(saved);
        }

        protected override string Format(int itemValue)
        {
            return itemValue.ToString();
        }
    }
}
