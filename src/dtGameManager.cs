/// <summary>
/// Keeps the game's mode state in static fields. reqestMode stores a requested mode, and calc (run
/// once per frame, per its summary) promotes that request into mode and saves the previous value in
/// old_mode. init fills the two-entry scene-name table, zeroes all three modes and additively loads
/// the first scene. delete destroys each GameObject that FindObjectsOfType returns, unless it is
/// named GameMain.
/// </summary>
[System.SerializableAttribute()]
public class dtGameManager:System.Object
{
	public dtGameManager()
	{
		if ((m_instance!=null))	{
			UnityEngine.Debug.Log("instance ok");
		}
		else{
			UnityEngine.Debug.Log("instance create");
			m_instance=this;
		}
	}
	public virtual dtGameManager Instance()
	{
		if ((m_instance==null))	{
			new dtGameManager();
		}
		UnityEngine.Debug.Log("instance");
		return m_instance;
	}
	public static int mode;
	public static int old_mode;
	public static int next_mode;
	public static System.String[] sceneName;
	//properties:
	private static dtGameManager m_instance;
	public static void  reqestMode(int no)
	{
		next_mode=no;
		UnityEngine.Debug.Log(("reqest"+next_mode));
	}
	/// <summary>
	/// 初期化 
	/// </summary>
	public static void  init()
	{
		sceneName=new System.String[2];
		sceneName[0]="dtTitle";
		sceneName[1]="dtTestScene";
		old_mode=0;
		next_mode=0;
		mode=0;
		UnityEngine.Application.LoadLevelAdditive(sceneName[0]);
	}
	/// <summary>
	/// フレーム更新 
	/// </summary>
	public static void  calc()
	{
		// A negative next_mode is never adopted, so old_mode changes only when a different,
		// non-negative mode arrives.
		if (((mode!=next_mode) && (next_mode>=0)))		{
			old_mode=mode;
			mode=next_mode;
		}
	}
	public static void  delete()
	{
		foreach(object item in UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.GameObject)))	{
			UnityEngine.GameObject obj=((UnityEngine.GameObject)(item));
			{
				if ((obj.name!="GameMain"))				{
					UnityEngine.Object.Destroy(obj);
				}
			}
		}
	}
	public virtual void  Main()
	{
	}
}
