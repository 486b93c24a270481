/*
 * Shared state and saving for a goods item. InitGoodsItem must run first: it takes the preference
 * manager from the context and loads the value with Parse, or with GetDefaultValue when nothing is
 * saved under "Goods." plus the GoodsType. Setters change only the value in memory, and
 * SaveGoodsItem writes Format(value) back. Each item owns one event object, which every
 * GetGoodsItemEvent call returns.
 */
using System;
using System.Linq;
using Brarorix.Concept.Global.Preference;
using Brarorix.Injectro.Core;

namespace Brarorix.Concept.Global.Goods.GoodsItems
{
    /// <summary>
    /// Shared base of the goods items: holds the value, loads it from the preferences in
    /// InitGoodsItem, saves it in SaveGoodsItem and hands out the item's one event.
    /// </summary>
    public abstract class GoodsItemBase<T> : IGoodsItem<T>
    {
        /// <summary>
        /// One instance for the item's lifetime, so every caller gets the same event object.
        /// </summary>
        private readonly GoodsEvent<T> goodsEvent;
        protected IPreferenceManager preferenceManager;
        protected T value;

        protected GoodsItemBase(GoodsType goodsType)
        {
            goodsEvent = new GoodsEvent<T> { GoodsType = goodsType };
        }

        protected string PreferenceKey
        {
            // E.g. GoodsType.Money gives the key "Goods.Money".
            get { return "Goods." + goodsEvent.GoodsType; }
        }

        public virtual T MaxValue
        {
            // Both bounds are default(T) unless overridden: 0 for int, null for collections.
            get { return default(T); }
        }

        public virtual T MinValue
        {
            get { return default(T); }
        }

        public virtual void InitGoodsItem(InjectroContext context)
        {
            preferenceManager = context.Get<IPreferenceManager>();
            string saved = preferenceManager.GetString(PreferenceKey, null);
            // A missing key gives null and picks the default; a saved empty string still goes
            // through Parse.
            value = saved == null ? GetDefaultValue() : Parse(saved);
        }

        public T GetItemValue()
        {
            return value;
        }

        public virtual void SetItemValue(T newValue)
        {
            value = newValue;
        }

        /// <summary>
        /// For the collection items a change is their new content.
        /// </summary>
        public virtual void ChangeItemValue(T amount)
        {
            SetItemValue(amount);
        }

        public void SaveGoodsItem()
        {
            preferenceManager.SetString(PreferenceKey, Format(value));
        }

        public GoodsEventBase GetGoodsItemEvent()
        {
            // The shared event's Value is refreshed on each call, so every holder of the event
            // sees the value from the latest call.
            goodsEvent.Value = value;
            return goodsEvent;
        }

        protected abstract T GetDefaultValue();

        protected abstract T Parse(string saved);

        protected abstract string Format(T itemValue);

        protected static int[] ParseInts(string saved)
        {
            // Empty entries are dropped, so "" gives an empty array and "1,,2" gives [1, 2].
            return saved.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
        }
    }
}
