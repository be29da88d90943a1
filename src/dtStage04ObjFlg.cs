/*
 * Picks at start which of sixteen object pairs are shown and collidable, based on view_type. Each
 * obj entry has its renderer switched together with the collider of the matching col entry, so
 * both arrays need at least sixteen elements. Type 0 enables pairs 0–3 and 12–15, type 1 enables
 * pairs 4–11, and type 2 disables all of them. Any value outside 0–2 is treated as 0.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class dtStage04ObjFlg : MonoBehaviour
{
    public int view_type;
    public GameObject[] obj;
    public GameObject[] col;

    /// <summary>
    /// The renderer comes from the first object and the collider from the second, so a visible
    /// shape and its collision can live on different objects but always share one flag.
    /// </summary>
    public virtual void SetObjectInit(GameObject @object, GameObject coll, bool flg)
    {
        @object.renderer.enabled = flg;
        coll.collider.enabled = flg;
    }

    public virtual void Start()
    {
        // Clamping means every view_type ends in one of the three layouts below.
        if (view_type < 0 || view_type > 2)
        {
            view_type = 0;
        }

        if (view_type == 0)
        {
            SetObjectInit(obj[0], col[0], true);
            SetObjectInit(obj[1], col[1], true);
            SetObjectInit(obj[2], col[2], true);
            SetObjectInit(obj[3], col[3], true);
            SetObjectInit(obj[4], col[4], false);
            SetObjectInit(obj[5], col[5], false);
            SetObjectInit(obj[6], col[6], false);
            SetObjectInit(obj[7], col[7], false);
            SetObjectInit(obj[8], col[8], false);
            SetObjectInit(obj[9], col[9], false);
            SetObjectInit(obj[10], col[10], false);
            SetObjectInit(obj[11], col[11], false);
            // In this layout, pairs 12–15 share the state of pairs 0–3.
            SetObjectInit(obj[12], col[12], true);
            SetObjectInit(obj[13], col[13], true);
            SetObjectInit(obj[14], col[14], true);
            SetObjectInit(obj[15], col[15], true);
        } else if (view_type == 1)
        {
            SetObjectInit(obj[0], col[0], false);
            SetObjectInit(obj[1], col[1], false);
            SetObjectInit(obj[2], col[2], false);
            SetObjectInit(obj[3], col[3], false);
            SetObjectInit(obj[4], col[4], true);
            SetObjectInit(obj[5], col[5], true);
            SetObjectInit(obj[6], col[6], true);
            SetObjectInit(obj[7], col[7], true);
            SetObjectInit(obj[8], col[8], true);
            SetObjectInit(obj[9], col[9], true);
            SetObjectInit(obj[10], col[10], true);
            SetObjectInit(obj[11], col[11], true);
            SetObjectInit(obj[12], col[12], false);
            SetObjectInit(obj[13], col[13], false);
            SetObjectInit(obj[14], col[14], false);
            SetObjectInit(obj[15], col[15], false);
        } else if (view_type == 2)
        {
            // Type 2 hides all sixteen pairs and turns off their collision.
            SetObjectInit(obj[0], col[0], false);
            SetObjectInit(obj[1], col[1], false);
            SetObjectInit(obj[2], col[2], false);
            SetObjectInit(obj[3], col[3], false);
            SetObjectInit(obj[4], col[4], false);
            SetObjectInit(obj[5], col[5], false);
            SetObjectInit(obj[6], col[6], false);
            SetObjectInit(obj[7], col[7], false);
            SetObjectInit(obj[8], col[8], false);
            SetObjectInit(obj[9], col[9], false);
            SetObjectInit(obj[10], col[10], false);
            SetObjectInit(obj[11], col[11], false);
            SetObjectInit(obj[12], col[12], false);
            SetObjectInit(obj[13], col[13], false);
            SetObjectInit(obj[14], col[14], false);
            SetObjectInit(obj[15], col[15], false);
        }
    }

    public virtual void Update()
    {
    }
}
