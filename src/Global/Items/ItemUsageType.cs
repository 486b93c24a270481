/*
 * Where an item is used: in the menu or during the game.
 */
namespace Brarorix.Concept.Global.Items
{
    public enum ItemUsageType
    {
        UseInMenu,
        UseInGame
    }
}
