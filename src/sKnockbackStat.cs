using System;

/// <summary>
/// How a knockback kind moves a machine, a row of mtParams.knockbackStat: Normal leaves it as it
/// is, Suction slows it for a moment, Expansion pushes it and Strong pushes and spins it.
/// </summary>
[Serializable]
public struct sKnockbackStat
{
	// The most spin about the vertical axis.
	public float torque;
	// The push away from the hit.
	public float force;
	// Seconds the knockback lasts.
	public float time;
	// What the horizontal velocity is multiplied by.
	public float velFactor;

	public sKnockbackStat(float torque, float force, float time, float velFactor)
	{
		this.torque = torque;
		this.force = force;
		this.time = time;
		this.velFactor = velFactor;
	}
}
