/*
 * Static lookup from stage, OTM and weapon enum values to prefabs held in the public arrays. Each
 * enum's integer value indexes its array, and the getters work only after Awake has stored the
 * instance.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BelvevexPrefabLoader : MonoBehaviour
{
    public GameObject[] m_stages;
    public GameObject[] m_OTMs;
    public GameObject[] m_weapons;
    protected static BelvevexPrefabLoader m_instance;

    public BelvevexPrefabLoader()
    {
    }

    public virtual void Awake()
    {
        m_instance = this;
    }

    public static GameObject GetStage(eStage stage)
    {
        return m_instance.m_stages[(int)stage];
    }

    public static GameObject GetOTM(eOTM otm)
    {
        return m_instance.m_OTMs[(int)otm];
    }

    public static GameObject GetWeapon(eWeapon weapon)
    {
        return m_instance.m_weapons[(int)weapon];
    }

    public virtual void Main()
    {
    }
}
