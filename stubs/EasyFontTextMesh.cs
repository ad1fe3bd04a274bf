// Stand-in for the EasyFontTextMesh label: keeps the text, size and colours it is given.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
    public string Text { get; set; } = string.Empty;
    public float Size { get; set; }
    public Color FontColorTop { get; set; } = Color.white;
    public Color FontColorBottom { get; set; } = Color.white;
}
