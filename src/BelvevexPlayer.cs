/*
 * Player OTM controller that adds aiming on top of the base class's Run. While alive, it keeps or
 * drops a lock-on target and casts a ray from the on-screen aim point. Each equipped weapon then
 * gets either the locked target, if the weapon auto-aims, or the ray's hit point. Targets in
 * AcquireTarget and Targeting must be within 200 units, in front of the player and inside GUI
 * button 11's screen area. RotateV tilts only the camera target.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BelvevexPlayer : BelvevexOTMController
{
    public GameObject m_cameraTarget;
    protected Vector3 m_vecTarget;
    protected GameObject m_Target;
    protected float m_jumpRotOffset;

    /// <summary>
    /// Empty override, so the base class's Awake is not run for the player.
    /// </summary>
    public override void Awake()
    {
    }

    public virtual void Start()
    {
    }

    public override void Init()
    {
        base.Init();
        // The camera target's pitch starts level.
        Vector3 localEulerAngles = m_cameraTarget.transform.localEulerAngles;
        localEulerAngles.x = 0f;
        m_cameraTarget.transform.localEulerAngles = localEulerAngles;
    }

    public virtual void Update()
    {
    }

    public override void Run()
    {
        base.Run();
        if (!m_bAlive)
        {
            return;
        }

        Targeting();
    }

    protected virtual void Targeting()
    {
        // A new target is sought only when none is held. A held target is rechecked on every call
        // and dropped at the first failing test.
        if (!m_Target)
        {
            m_Target = AcquireTarget();
        }

        if (m_Target)
        {
            // Comparing squared distance with 200 * 200 = 40000 avoids a square root and matches
            // the 200 radius used in AcquireTarget.
            float sqrDist = Vector3.SqrMagnitude(m_Target.transform.position - transform.position);
            if (!m_Target.active)
            {
                m_Target = null;
            }
            else if (sqrDist > 200f * 200f)
            {
                m_Target = null;
            }
            else if (!InFront(m_Target.transform.position))
            {
                m_Target = null;
            }
            else if (m_Target.tag == "Projectile")
            {
                // Projectile targets are kept only while armed. This branch ends the chain, so an
                // armed projectile skips the track-box test.
                BelvevexProjBase belvevexProjBase = (BelvevexProjBase)m_Target.GetComponent(typeof(BelvevexProjBase));
                if (!belvevexProjBase.GetArmed())
                {
                    m_Target = null;
                }
            }
            else if (!InTrackBox(m_Target.transform.position))
                m_Target = null;
        }

        // Button 11's screen position is the aim point. The ray starts from the point on its line
        // nearest the player, so nothing between the camera and the player is hit.
        Vector3 aimPos = (Vector3)BelvevexGame.GetGUI().GetButtonPos(11);
        Ray ray = BelvevexGame.GetGUI().GetCamera().ScreenPointToRay(aimPos);
        ray.origin = BelvevexMath.LinePointClosestPoint(ray.origin, ray.direction, transform.position);
        RaycastHit raycastHit = default(RaycastHit);
        // Mask of the six named layers, inverted below so that the ray hits every other layer.
        int layerMask = 1 << (LayerMask.NameToLayer("Player") & 31);
        layerMask = checked(layerMask + (1 << (LayerMask.NameToLayer("Projectile") & 31)));
        layerMask = checked(layerMask + (1 << (LayerMask.NameToLayer("Projectile2") & 31)));
        layerMask = checked(layerMask + (1 << (LayerMask.NameToLayer("HUDLayer") & 31)));
        layerMask = checked(layerMask + (1 << (LayerMask.NameToLayer("BalanceLayer") & 31)));
        layerMask = checked(layerMask + (1 << (LayerMask.NameToLayer("StageWall") & 31)));
        layerMask = ~layerMask;
        // The hit result is read further down. With no hit, raycastHit keeps its default value,
        // whose point is (0, 0, 0).
        if (Physics.Raycast(ray, out raycastHit, float.PositiveInfinity, layerMask))
        {
        }

        if (m_wepL)
        {
            // Auto-aim weapons lock onto the held target. Other weapons, or any weapon when no
            // target is held, are cleared and aim at the ray's hit point.
            if (m_wepL.m_bAutoAim && m_Target)
                m_wepL.SetTarget(m_Target);
            else
            {
                m_wepL.SetTarget(null);
                m_wepL.SetVecTarget(raycastHit.point);
            }
        }

        if (m_wepR)
        {
            if (m_wepR.m_bAutoAim && m_Target)
                m_wepR.SetTarget(m_Target);
            else
            {
                m_wepR.SetTarget(null);
                m_wepR.SetVecTarget(raycastHit.point);
            }
        }
    }

    protected virtual GameObject AcquireTarget()
    {
        int mask = 1 << (LayerMask.NameToLayer("Enemy") & 31);
        Collider[] colliders = Physics.OverlapSphere(transform.position, 200f, mask);
        GameObject result = null;
        // The nearest in-view candidate wins, by squared distance. Ties keep the earlier collider,
        // because only a strictly smaller distance replaces it; for 400, 100, 100 the second
        // collider is chosen.
        float nearestSqrDist = 0f;

        for (int i = 0; i < colliders.Length; i++)
        {
            GameObject candidate = colliders[i].gameObject;
            bool inView = true;
            if (!InTrackBox(candidate.transform.position))
                inView = false;
            else
            {
                if (!InFront(candidate.transform.position))
                    inView = false;
            }

            if (!inView)
            {
                continue;
            }

            float sqrDist = Vector3.SqrMagnitude(candidate.transform.position - transform.position);
            if (!result)
            {
                result = candidate;
                nearestSqrDist = sqrDist;
            }
            else
            {
                if (sqrDist >= nearestSqrDist)
                {
                    continue;
                }

                result = candidate;
                nearestSqrDist = sqrDist;
            }
        }

        return result;
    }

    protected virtual void FireL()
    {
        if (m_wepL)
            m_wepL.Fire();
    }

    protected virtual void FireR()
    {
        if (m_wepR)
            m_wepR.Fire();
    }

    protected virtual bool InTrackBox(Vector3 vec)
    {
        Vector3 screenPos = BelvevexGame.GetGUI().GetCamera().WorldToScreenPoint(vec);
        // The world point is projected to screen space and tested against GUI button 11's area.
        return BelvevexGame.GetGUI().GetGUIButton(11).HitTest((Vector2)screenPos);
    }

    protected virtual bool InFront(Vector3 vec)
    {
        Vector3 forward = transform.TransformDirection(Vector3.forward);
        Vector3 toVec = vec - transform.position;
        float dot = Vector3.Dot(toVec, forward);
        // Only a strictly positive dot counts. A point exactly beside the player (dot 0) or behind
        // it is not in front.
        return (dot <= 0f) ? false : true;
    }

    public override void RotateV(float rot)
    {
        // Pitch accumulates, scaled by tilt rate and smoothed frame time, then is clamped to
        // [-m_tiltUpLimit, m_tiltLimit]. For example, 10 + 1 * 60 * 0.5 = 40 clamps to 30 when
        // m_tiltLimit is 30.
        m_rotationV += rot * m_tiltRate * Time.smoothDeltaTime;
        if (m_rotationV < 0f - m_tiltUpLimit)
        {
            m_rotationV = 0f - m_tiltUpLimit;
        }
        else if (m_rotationV > m_tiltLimit)
        {
            m_rotationV = m_tiltLimit;
        }

        Vector3 localEulerAngles = m_cameraTarget.transform.localEulerAngles;
        localEulerAngles.x = m_rotationV;
        m_cameraTarget.transform.localEulerAngles = localEulerAngles;
    }

    public override void Main()
    {
    }
}
