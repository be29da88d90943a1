/*
 * Builds the viewer's player model. Choosing a robot type spawns its model at the origin, moves
 * the model's child objects onto the Player layer and hands the model to the controller. It then
 * equips that type's default left and right weapons in the same way. Each setter destroys the
 * instance it spawned before, so only one model and one weapon per side exist at a time. m_player
 * must be assigned before any setter runs.
 */
using UnityEngine;

[System.Serializable]
public class BelvevexModelViewer : MonoBehaviour
{
	public BelvevexOTMController	m_player;
	
	protected GameObject m_otm;	
	protected GameObject m_wepL;
	protected GameObject m_wepR;
	
	
	
	
	//-----------------------------------------------------
	// init
	//-----------------------------------------------------
	//---------------------------------
	public virtual void  Awake ()	{	Init(); }
	public virtual void  Init (){}
	
	
	//-----------------------------------------------------
	// logic
	//-----------------------------------------------------
	//---------------------------------
	virtual public void  SetOTM ( eOTM otm  )
	{
		//-------------------
		// OTM model
		//-------------------
		if(m_otm)	Destroy(m_otm);
		// The prefab loader and the default-weapon table below are both indexed by the enum's
		// integer value.
		m_otm = (GameObject)Instantiate(BelvevexPrefabLoader.GetOTM(otm), Vector3.zero, Quaternion.identity);

		//change layer
		ChangeLayersRecursively(m_otm.transform,  "Player");
		m_player.SetOTM(m_otm);
		
		//init
		SetWeaponL(mtDefaultWeps.defaultWep[(int)otm].wepL);
		SetWeaponR(mtDefaultWeps.defaultWep[(int)otm].wepR);
	}


	//---------------------------------
	virtual public void  SetWeaponL ( eWeapon wep  )
	{
		//-------------------
		// WepAModel model
		//-------------------
		if(m_wepL)	Destroy(m_wepL);
		m_wepL = (GameObject)Instantiate(BelvevexPrefabLoader.GetWeapon(wep), Vector3.zero, Quaternion.identity);
		
		//change layer
		ChangeLayersRecursively(m_wepL.transform,  "Player");
		m_player.SetWeaponL(m_wepL);
	}
	
	
	//---------------------------------
	virtual public void  SetWeaponR ( eWeapon wep  )
	{
		//-------------------
		// WepBModel model
		//-------------------
		if(m_wepR)	Destroy(m_wepR);
		m_wepR = (GameObject)Instantiate(BelvevexPrefabLoader.GetWeapon(wep), Vector3.zero, Quaternion.identity);

		//change layer
		ChangeLayersRecursively(m_wepR.transform, "Player");
		m_player.SetWeaponR(m_wepR);
	}

	// set position
	virtual public void  SetModelPos (  Vector3 pos  )	{	m_player.transform.localPosition = pos;	}

	
	//--------------------------------------
	//layer change
	//--------------------------------------
	protected virtual void  ChangeLayersRecursively ( Transform trans ,  string name  )
	{
		Transform child;
		foreach (Transform item in trans)
		{
			child = item;
			
			// Only descendants change layer; the transform passed in keeps its own, and the
			// recursion reaches every depth below it.
			child.gameObject.layer = LayerMask.NameToLayer(name);		//model
			ChangeLayersRecursively(child, name);
		}
	}
	
	

	
	//-----------------------------------------------------
	//main
	//-----------------------------------------------------
	public virtual void  Main (){}
}
