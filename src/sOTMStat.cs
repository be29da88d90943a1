using System;

/// <summary>
/// One machine's stats, a row of mtParams.otmStats. The rows fit the machine texts: the high-speed
/// Himiko (row 3) is the only one whose SP weapon uses BP, Thor (row 6) stays long in the air and
/// Odin (row 5) has the highest BP.
/// </summary>
[Serializable]
public struct sOTMStat
{
	public int maxHP;
	public int maxBP;
	public int speed;
	// Seconds.
	public float jumpDuration;
	public int jumpBP;
	public int searchBP;
	public int spWepUseBPRate;
	public int spWepHoldBPRate;
	// Seconds.
	public float spChargeTime;

	// The last number of each row is not read by the game.
	public sOTMStat(int maxHP, int maxBP, int speed, float jumpDuration, int jumpBP, int searchBP, int spWepUseBPRate, int spWepHoldBPRate, float spChargeTime, int unread)
	{
		this.maxHP = maxHP;
		this.maxBP = maxBP;
		this.speed = speed;
		this.jumpDuration = jumpDuration;
		this.jumpBP = jumpBP;
		this.searchBP = searchBP;
		this.spWepUseBPRate = spWepUseBPRate;
		this.spWepHoldBPRate = spWepHoldBPRate;
		this.spChargeTime = spChargeTime;
	}
}
