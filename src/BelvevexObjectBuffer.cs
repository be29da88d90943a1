/*
 * Fixed pool of inactive copies of one template object, kept as a stack. Init fills the array with
 * m_listSize clones parented under this object. GetInactiveObject hands clones out from m_headIdx
 * upward, and AddInactiveObject pushes a returned object back just below that index.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BelvevexObjectBuffer : MonoBehaviour
{
    public float m_listSize;
    public GameObject m_object;
    protected GameObject[] m_inactiveList;
    protected int m_headIdx;

    public BelvevexObjectBuffer()
    {
        m_listSize = 20f;
    }

    public virtual void Awake()
    {
        Init();
    }

    public virtual void Init()
    {
        m_inactiveList = new GameObject[(int)m_listSize];
        m_object.SetActiveRecursively(false);
        for (int i = 0; i < m_listSize; i++)
        {
            GameObject clone = (GameObject)Instantiate(m_object);
            // Copying the name stops the clones from carrying Unity's "(Clone)" suffix.
            clone.name = m_object.name;
            clone.transform.parent = base.gameObject.transform;
            clone.SetActiveRecursively(false);
            m_inactiveList[i] = clone;
        }
    }

    public virtual GameObject GetInactiveObject()
    {
        // Returns null once every slot is handed out or the slot's object was destroyed, since
        // Unity's bool conversion treats a destroyed object as false.
        return m_inactiveList.Length > m_headIdx &&
               (bool)m_inactiveList[m_headIdx]
            ? m_inactiveList[m_headIdx++]
            : null;
    }

    public virtual bool AddInactiveObject(GameObject obj)
    {
        // Fails when nothing has been handed out, so the stack cannot grow past its size.
        if (m_headIdx > 0)
        {
            m_inactiveList[--m_headIdx] = obj;
            return true;
        }

        return false;
    }

    public virtual void Main()
    {
    }
}
