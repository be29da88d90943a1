/*
 * Keeps each spawn prefab's live count topped up to m_MaxCount[i], placing copies at random points
 * inside per-index ranges. Start can fill every index at once. Rockets are locked onto a random
 * ground target. Other code must call BoxCountDown when an object goes away, or that index stops
 * respawning.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;


[Serializable]
public class mtCrateSpawner : MonoBehaviour
{
	public GameObject[] spawn;
	//Repeat Time for drops;	
	public float spawndelay;
	public Vector3[] RangeMin;
	public Vector3[] RangeMax;
	public int[] m_MaxCount;
	public bool m_InstaSpawn;

	private float m_lastSpawnTime;
	private bool m_enabled;
	private int[] m_BoxCount;

	public mtCrateSpawner()
	{
	}

	public virtual void  Start()
	{
		m_lastSpawnTime = Time.time;

		// RangeMin, RangeMax and m_MaxCount are indexed in parallel with spawn and need at least
		// as many entries.
		m_BoxCount = new int[ spawn.Length ];
		for( int i = 0; i < spawn.Length; i++ )
		{
			m_BoxCount[i] = 0;
			if( m_InstaSpawn )
			{
				for( int j = 0; j < m_MaxCount[i]; j++ ) CreateBox( i );

				// CreateBox has already counted each box, so this assigns the same total.
				m_BoxCount[i] = m_MaxCount[i];
			}
		}
	}

	public virtual void  Update()
	{
		for( int i = 0; i < spawn.Length; i++ )
		{
			if( m_BoxCount[i] < m_MaxCount[i] )
			{
				// The timer is shared, and CreateBox resets it. With a delay of zero or more, at
				// most one object spawns per frame, and lower indices go first.
				if( Time.time - m_lastSpawnTime > spawndelay )
				{
					CreateBox( i );
				}
			}
		}
	}

	public virtual void  CreateBox( int idx )
	{
		Vector3 vec = new Vector3( Random.Range( RangeMin[idx].x, RangeMax[idx].x ),
			Random.Range( RangeMin[idx].y, RangeMax[idx].y ),
			Random.Range( RangeMin[idx].z, RangeMax[idx].z ) );

		Color color = new Color( Random.value, Random.value, Random.value, 1 );
		CreateBox( idx, vec, color ); 
	}

	public virtual void  CreateBox( int idx, Vector3 vec, Color color )
	{
		GameObject box = Instantiate( spawn[idx], 
			vec,
			Quaternion.identity ) as GameObject;
		BelvevexProjRocket rocket = box.GetComponent(typeof(BelvevexProjRocket)) as BelvevexProjRocket;
		if( rocket )
		{
			rocket.SetLocked(true);
			// The int overloads apply where both bounds are integers: y is always 0 and z is a
			// whole number from -30 to 29, while x is a float from -30 to 30.
			Vector3 vec2 = new Vector3( Random.Range(-30f, 30f), Random.Range(0, 0), Random.Range(-30, 30) );
			rocket.SetTarget(vec2);
		}
		
		m_lastSpawnTime = Time.time;
		m_BoxCount[idx]++;
	}

	public virtual void  BoxCountDown( int idx )
	{
		// Decrements without a lower bound.
		m_BoxCount[idx]--;
	}
}
