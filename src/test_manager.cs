using UnityEngine;

/// <summary>
/// Holds a dtGameManager reference only; it has no behavior of its own.
/// </summary>
public class test_manager : MonoBehaviour
{
	public dtGameManager tmp;

	// Use this for initialization
	public virtual void Start()
	{
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
	}
}
