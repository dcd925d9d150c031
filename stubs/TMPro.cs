// Stands in for TextMeshPro.
namespace TMPro;

public class TextMeshPro : UnityEngine.Component {
    public string text;
}
