/*
 * Recolors every material of each listed renderer on every frame. Material index j gets m_color1
 * when m_color_tbl[j] is 1, and m_color2 otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class colorChangeTest : MonoBehaviour
{
	public Renderer[] m_color_model;

	public int[] m_color_tbl;

	public Color m_color1;

	public Color m_color2;

	public virtual void Update()
	{
		int i = default(int);
		int j = default(int);
		for (i = 0; i < m_color_model.Length; i++)
		{
			// A missing renderer ends the whole pass, so renderers after it are not recolored this
			// frame.
			if (!m_color_model[i])
			{
				return;
			}
			for (j = 0; j < m_color_model[i].materials.Length; j++)
			{
				// The table is indexed by material slot, so it needs at least as many entries as
				// the renderer with the most materials.
				if (m_color_tbl[j] == 1)
				{
					m_color_model[i].materials[j].color = m_color1;
				}
				else
				{
					m_color_model[i].materials[j].color = m_color2;
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
