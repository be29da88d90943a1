using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Player controller: each Run re-validates or reacquires a lock-on target, then points both
/// weapons at it or at the world point under the aim button.
/// </summary>
[Serializable]
public class BelvevexPlayer : BelvevexOTMController
{
    public GameObject m_cameraTarget;
    protected Vector3 m_vecTarget;
    protected GameObject m_Target;
    protected float m_jumpRotOffset;

    public override void Awake()
    {
    }

    public virtual void Start()
    {
    }

    public override void Init()
    {
        base.Init();
        // Vector3 is a struct, so the angles are copied, edited and written back; here the camera
        // target's pitch starts at zero.
        Vector3 localEulerAngles = m_cameraTarget.transform.localEulerAngles;
        Vector3 vector = localEulerAngles;
        double num = (double)0f;
        Vector3 vector2 = vector;
        localEulerAngles.x = vector2.x = (float)num;
        Vector3 localEulerAngles2 = localEulerAngles;
        m_cameraTarget.transform.localEulerAngles = localEulerAngles2;
    }

    public virtual void Update()
    {
    }

    public override void Run()
    {
        base.Run();
        // A dead player keeps the base Run behaviour but stops targeting and weapon aiming.
        if (!m_bAlive)
        {
            return;
        }

        Targeting();
    }

    protected virtual void Targeting()
    {
        // A destroyed or cleared target tests false, so a new nearest enemy is searched for only
        // when none is held.
        if (!m_Target)
        {
            m_Target = AcquireTarget();
        }

        if (m_Target)
        {
            // Squared distance avoids a square root; it is compared against 200 * 200 = 40000,
            // matching the 200 radius used when acquiring.
            float num = Vector3.SqrMagnitude(m_Target.transform.position - transform.position);
            // Checks run in order and the first failing one drops the target; an inactive object
            // is dropped before any other test.
            if (!m_Target.active)
            {
                m_Target = null;
            }
            else if ((double)num > 200.0 * 200.0)
            {
                m_Target = null;
            }
            else if (!InFront(m_Target.transform.position))
            {
                m_Target = null;
            }
            else if (RuntimeServices.EqualityOperator(m_Target.tag, "Projectile"))
            {
                BelvevexProjBase belvevexProjBase = (BelvevexProjBase)(object)m_Target.GetComponent(typeof(BelvevexProjBase));
                if (!belvevexProjBase.GetArmed())
                {
                    m_Target = null;
                }
            }
            else if (!InTrackBox(m_Target.transform.position))
                m_Target = null;
        }

        // The aim ray goes through the screen position of GUI button 11, the same button whose
        // area bounds InTrackBox.
        Vector3 vector = (Vector3)BelvevexGame.GetGUI().GetButtonPos(11);
        Vector3 vector2 = vector;
        Ray ray = BelvevexGame.GetGUI().GetCamera().ScreenPointToRay(vector2);
        // Moving the ray origin to the point on the ray nearest the player keeps hits between the
        // camera and the player from counting.
        ray.origin = BelvevexMath.LinePointClosestPoint(ray.origin, ray.direction, transform.position);
        RaycastHit raycastHit = default(RaycastHit);
        // Each layer index is masked to 0-31 so the shift stays in range; a missing layer name
        // gives -1, which masks to 31.
        int num2 = 1 << (LayerMask.NameToLayer("Player") & 31);
        num2 = checked(num2 + (1 << (LayerMask.NameToLayer("Projectile") & 31)));
        num2 = checked(num2 + (1 << (LayerMask.NameToLayer("Projectile2") & 31)));
        num2 = checked(num2 + (1 << (LayerMask.NameToLayer("HUDLayer") & 31)));
        num2 = checked(num2 + (1 << (LayerMask.NameToLayer("BalanceLayer") & 31)));
        num2 = checked(num2 + (1 << (LayerMask.NameToLayer("StageWall") & 31)));
        // Inverted so the raycast hits everything except the player, projectiles, HUD, balance and
        // stage wall layers.
        num2 = ~num2;
        if (Physics.Raycast(ray, out raycastHit, float.PositiveInfinity, num2))
        {
        }

        // A weapon with auto aim locks onto the target; otherwise it aims at the raycast point,
        // which stays the default zero vector when nothing was hit.
        if ((bool)m_wepL)
        {
            if (m_wepL.m_bAutoAim && m_Target)
                m_wepL.SetTarget(m_Target);
            else
            {
                m_wepL.SetTarget(null);
                m_wepL.SetVecTarget(raycastHit.point);
            }
        }

        if ((bool)m_wepR)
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

    /// <summary>
    /// Returns the nearest enemy-layer collider within 200 units that is both inside the track box
    /// and in front of the player, or null if none qualifies.
    /// </summary>
    protected virtual GameObject AcquireTarget()
    {
        int mask = 1 << (LayerMask.NameToLayer("Enemy") & 31);
        Collider[] array = Physics.OverlapSphere(transform.position, 200f, mask);
        Collider[] array2 = array;
        GameObject result = null;
        float num = default(float);

        Collider[] array3 = array2;
        int i = 0;
        for (int num2 = ((Array)array3).Length; i < num2; i = checked(i + 1))
        {
            Collider collider = array3[i];
            GameObject gameObject = collider.gameObject;
            bool flag = true;
            Vector3 position = gameObject.transform.position;
            if (!InTrackBox(position))
                flag = false;
            else
            {
                Vector3 position2 = gameObject.transform.position;
                if (!InFront(position2))
                    flag = false;
            }

            if (!flag)
            {
                continue;
            }

            Vector3 position3 = gameObject.transform.position;
            float num3 = Vector3.SqrMagnitude(position3 - transform.position);
            if (!(bool)result)
            {
                result = gameObject;
                num = num3;
            }
            else
            {
                // Ties keep the earlier collider, so order from OverlapSphere decides equal
                // distances.
                if ((double)num3 >= (double)num)
                {
                    continue;
                }

                result = gameObject;
                num = num3;
            }
        }

        return result;
    }

    protected virtual void FireL()
    {
        if ((bool)m_wepL)
            m_wepL.Fire();
    }

    protected virtual void FireR()
    {
        if ((bool)m_wepR)
            m_wepR.Fire();
    }

    /// <summary>
    /// True when the world point projects into the screen area of GUI button 11.
    /// </summary>
    protected virtual bool InTrackBox(Vector3 vec)
    {
        Vector3 vector = BelvevexGame.GetGUI().GetCamera().WorldToScreenPoint(vec);
        return BelvevexGame.GetGUI().GetGUIButton(11).HitTest((Vector2)vector);
    }

    protected virtual bool InFront(Vector3 vec)
    {
        // A positive dot product with the player's forward means the point lies in the front
        // half-space; points exactly beside count as behind.
        Vector3 vector = transform.TransformDirection(Vector3.forward);
        Vector3 vector2 = vec - transform.position;
        float num = Vector3.Dot(vector2, vector);
        return (num <= 0f) ? false : true;
    }

    public override void RotateV(float rot)
    {
        // Pitch accumulates scaled by the smoothed frame time, then is clamped to the range from
        // -m_tiltUpLimit to m_tiltLimit.
        m_rotationV += rot * m_tiltRate * Time.smoothDeltaTime;
        if ((double)m_rotationV < (double)(0f - m_tiltUpLimit))
        {
            m_rotationV = 0f - m_tiltUpLimit;
        }
        else if ((double)m_rotationV > (double)m_tiltLimit)
        {
            m_rotationV = m_tiltLimit;
        }

        float rotationV = m_rotationV;
        Vector3 localEulerAngles = m_cameraTarget.transform.localEulerAngles;
        Vector3 vector = localEulerAngles;
        double num = (double)rotationV;
        Vector3 vector2 = vector;
        localEulerAngles.x = vector2.x = (float)num;
        Vector3 localEulerAngles2 = localEulerAngles;
        m_cameraTarget.transform.localEulerAngles = localEulerAngles2;
    }

    public override void Main()
    {
    }
}
