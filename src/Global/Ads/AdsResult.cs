/*
 * How a reward ad ended: watched to the end or skipped.
 */
namespace Brarorix.Concept.Global.Ads
{
    public enum AdsResult
    {
        Finished,
        Skipped
    }
}
