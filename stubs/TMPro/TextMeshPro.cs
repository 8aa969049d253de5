// Stand-in for the TextMeshPro text add-on (not served by any registry): only the members that src/
// and example/ call. The text is kept, nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public abstract class TMP_Text : MonoBehaviour
    {
        public string text { get; set; }
    }

    public class TextMeshPro : TMP_Text
    {
        public Mesh mesh { get; } = new Mesh();
    }
}
