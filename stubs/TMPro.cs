// Stand-in for TextMeshPro: a text component that only holds its text. Not the real package.
namespace TMPro;

public class TMP_Text : UnityEngine.Component
{
    public string text;
}
