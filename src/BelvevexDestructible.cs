/*
 * Holds hit points that Awake sets to m_maxLife and TakeDamage lowers; the hit that crosses zero
 * calls Kill, which spawns m_killAnimation and destroys the object if m_destroyOnDeath is set.
 */
using UnityEngine;

[System.Serializable]
public class BelvevexDestructible : MonoBehaviour {
	
	public float m_maxLife;
	
	public GameObject m_killAnimation;
	public bool m_destroyOnDeath;

	public float m_life;
	
	public virtual void Awake()
	{
		Init();
	}
	
	public virtual void Init()
	{
		m_life = m_maxLife;
	}
	
	public virtual float GetLife()
	{
		return m_life;
	}
	public virtual void SetLife(float life)
	{
		m_life = life;
	}
	
	public virtual float TakeDamage(float damage)
	{
		m_life -= damage;
		
		// Only the hit that takes life to zero kills.
		if(m_life <= 0 && m_life + damage > 0){
			Kill();
		}
		return m_life;
	}
	
	public virtual void Kill()
	{
		if(m_killAnimation)
			BelvevexObjectManager.InstantiateObject(m_killAnimation, transform.position, transform.rotation);
		
		if(m_destroyOnDeath)
			BelvevexObjectManager.DestroyObject(gameObject);
	}
	
	public virtual void Main()
	{
		return;
	}
}
