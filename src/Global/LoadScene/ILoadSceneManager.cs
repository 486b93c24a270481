/*
 * Scene loading service type; it declares no members.
 */
namespace Brarorix.Concept.Global.LoadScene
{
    public interface ILoadSceneManager
    {
    }
}
