
/// <summary>
/// Component that only holds a public frame value, which its constructor sets to 30.
/// </summary>
[System.SerializableAttribute()]
public class dtGarbageCollectManager:UnityEngine.MonoBehaviour
{
	public dtGarbageCollectManager()
	{
		frame=30;
	}
	public virtual void  Main()
	{
	}
	//public properties
	public int frame;
}
