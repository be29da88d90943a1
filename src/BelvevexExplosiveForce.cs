/*
 * Applies a one-shot blast when CreateExplosion is called: it gathers colliders on the named
 * layers within m_radius, pushes each rigidbody outward, and damages each BelvevexDestructible
 * except the owner, with full damage inside m_fullDamageRad falling linearly to zero at m_radius.
 */
using UnityEngine;

[System.Serializable]
public class BelvevexExplosiveForce : MonoBehaviour {
	
	public float m_power;
	public float m_damage;
	
	public float m_radius;
	public float m_fullDamageRad;
	
	public string[] m_layerMask;
	
	public virtual void Update()
	{
	}
	
	public virtual void CreateExplosion()
	{
		var _v = transform.position;
		
		int _mask = 0;
		foreach(var layer in m_layerMask){
		    // A name with no layer is passed over, and a repeated name sets its bit once.
		    int layerNo = LayerMask.NameToLayer(layer);
		    if(layerNo < 0) continue;
		    int bitValue = (1 << (layerNo & 0x1f));
		    _mask |=bitValue;
		}
		
		var _cols = Physics.OverlapSphere(_v, m_radius, _mask);
		var _fullDmgRadDelta = m_radius - m_fullDamageRad;
		
		foreach(var col in _cols){
			if(col == null)
				continue;
			
			// The push comes before the owner check, so the owner's rigidbody is still pushed but
			// not damaged.
			if(col.rigidbody)
        		col.rigidbody.AddExplosionForce(m_power, _v, m_radius, 2);
			
			// can't damage owner.
			if(((BelvevexProjBase)GetComponent(typeof(BelvevexProjBase))).GetOwner() == col.gameObject) {
				continue;
			}
			
			var _destr = (BelvevexDestructible)col.GetComponent(typeof(BelvevexDestructible));
			
			if(_destr){
				var delta = Vector3.Distance(col.transform.position, transform.position);
				delta -= m_fullDamageRad;
				
				// Example: m_radius 10, m_fullDamageRad 4 and distance 7 give delta 3 and rate 1 -
				// 3/6 = 0.5; distance 2 gives a rate above 1, clamped to full damage.
				var rate = 1 - delta / _fullDmgRadDelta;
				rate = Mathf.Clamp(rate, 0, 1);
				
				var damage = m_damage * rate;
				
	        	_destr.TakeDamage(damage);
			}
		}
	}
	
	public virtual void Main()
	{
		return;
	}
}
