// Stand-in for the engine's event system (the engine itself is not here): only the types that src/
// calls. A click is handed to OnPointerClick by the caller.
namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData { }
}
