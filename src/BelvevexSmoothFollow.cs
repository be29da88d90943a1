/*
 * Camera follow that eases both the orbit point and the orbit angles toward a target transform in
 * each LateUpdate. It places the camera at the eased point plus the eased rotation applied to
 * m_targetPosOffset, then looks at the target's offset point. A jump factor set from outside lifts
 * both the orbit's pitch and its height. ResetView and SnapToTarget both jump straight to the
 * target's pose, but only ResetView also resets the eased state.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BelvevexSmoothFollow : MonoBehaviour
{
    public Transform m_target;
    public float m_rotationDamping;
    public float m_vertRotDamping;
    public float m_targetDamping;
    public Vector3 m_targetLookOffset;
    public Vector3 m_targetPosOffset;
    protected float m_minDamping;
    protected float m_maxDamping;
    protected Vector3 m_currentTarget;
    protected Vector3 m_currentTargetRot;
    protected Vector3 m_vecAngularVelo;
    protected Vector3 m_vecVelo;
    protected float m_vertRotMin;
    protected float m_vertRotMax;
    protected float m_jumpAdjustmentFactor;

    public BelvevexSmoothFollow()
    {
        m_rotationDamping = 0.1f;
        m_vertRotDamping = 0.1f;
        m_targetDamping = 0.1f;
        m_minDamping = 1E-05f;
        m_maxDamping = 300f;
        m_vecAngularVelo = new Vector3(0f, 0f, 0f);
        m_vecVelo = new Vector3(0f, 0f, 0f);
        m_vertRotMin = -89f;
        m_vertRotMax = 89f;
    }

    public virtual void Awake()
    {
        Init();
    }

    public virtual void Init()
    {
    }

    public virtual void LateUpdate()
    {
        // Nothing runs with no target, while paused, or on a zero-time frame, so the eased state
        // and velocities stay as they were.
        if (!m_target || BelvevexGame.IsPaused() || Time.deltaTime == 0f)
            return;
        float targetHorzAngle = m_target.eulerAngles.y;
        float targetVertAngle = m_target.eulerAngles.x;
        // The jump factor lifts pitch by 15 degrees and height by 2 units per unit; a factor of
        // 0.5 adds 7.5 degrees and 1 unit.
        targetVertAngle += m_jumpAdjustmentFactor * 15f;
        m_currentTargetRot.y = Mathf.SmoothDampAngle(
            m_currentTargetRot.y,
            targetHorzAngle,
            ref m_vecAngularVelo.y,
            m_rotationDamping);
        m_currentTargetRot.x = Mathf.SmoothDampAngle(
            m_currentTargetRot.x,
            targetVertAngle,
            ref m_vecAngularVelo.x,
            m_vertRotDamping);
        // Pitch is held within ±89 degrees, short of straight up or down.
        m_currentTargetRot.x = Mathf.Clamp(
            m_currentTargetRot.x,
            m_vertRotMin,
            m_vertRotMax);
        Quaternion qtTargetRot = Quaternion.Euler(
            m_currentTargetRot.x,
            m_currentTargetRot.y,
            0f);
        Vector3 followPos = m_target.position;
        followPos.y = followPos.y + m_jumpAdjustmentFactor * 2f;
        m_currentTarget = Vector3.SmoothDamp(
            m_currentTarget,
            followPos,
            ref m_vecVelo,
            m_targetDamping);
        Vector3 cameraPos = m_currentTarget + qtTargetRot * m_targetPosOffset;
        // The look point uses the target's current rotation rather than the eased one, so the
        // camera aims without lag while its position trails.
        Vector3 lookPos = m_target.position + m_target.rotation * m_targetLookOffset;
        transform.position = cameraPos;
        transform.LookAt(lookPos);
    }

    public virtual void SetTarget(Transform newTarget)
    {
        m_target = newTarget;
    }

    public virtual void ResetView()
    {
        transform.position = m_target.position + m_target.rotation * m_targetPosOffset;
        transform.LookAt(m_target.position + m_targetLookOffset);
        m_currentTarget = m_target.position;
        m_currentTargetRot = m_target.rotation.eulerAngles;
        // The 0..360 pitch is made signed first, so 350 clamps as -10.
        m_currentTargetRot.x = Mathf.Clamp(Mathf.DeltaAngle(0f, m_currentTargetRot.x),
            m_vertRotMin,
            m_vertRotMax);
    }

    public virtual void SnapToTarget()
    {
        // Uses local angles and leaves the eased state untouched, so the next LateUpdate eases
        // onward from the old state.
        Quaternion rot = Quaternion.Euler(m_target.transform.localEulerAngles.x,
            m_target.transform.localEulerAngles.y, 0f);
        transform.position = m_target.position + rot * m_targetPosOffset;
        transform.LookAt(m_target.position + m_targetLookOffset);
    }

    public virtual void SetJumpAdjustment(float val)
    {
        m_jumpAdjustmentFactor = val;
    }

    public virtual void Main()
    {
    }
}
