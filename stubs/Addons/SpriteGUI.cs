// Stand-in for the sprite GUI add-on's SpriteText and UIButton components: they keep the text,
// colour, size and hidden state that the game sets, since the game reads them back.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
    public string Text = "";
    public Color Color = Color.white;
    bool m_hidden;

    public void Hide(bool hide) { m_hidden = hide; }
    public bool IsHidden { get { return m_hidden; } }
}

public class UIButton : MonoBehaviour
{
    public float width;
    public float height;
    public Color Color = Color.white;
    bool m_hidden;

    public void SetSize(float width, float height)
    {
        this.width = width;
        this.height = height;
    }

    public void Hide(bool hide) { m_hidden = hide; }
}
