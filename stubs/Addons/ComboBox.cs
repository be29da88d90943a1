// Stand-in for the ComboBox drop-down helper: it keeps the selected item index.
public class ComboBox
{
    int m_selected;

    public void SetSelectedItemIndex(int index) { m_selected = index; }
}
