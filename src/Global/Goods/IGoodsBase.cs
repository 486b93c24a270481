/*
 * Base of every goods item, which is set up from an injection context.
 */
using Brarorix.Injectro.Core;

namespace Brarorix.Concept.Global.Goods
{
    public interface IGoodsBase
    {
        void InitGoodsItem(InjectroContext context);
    }
}
