/*
 * Camera animations for stage, player and enemies; num counts them, 7.
 */
using System;
using UnityScript.Lang;

[Serializable]
public enum eCamAnime
{
	stageCam1 = 0,
	stageCam2 = 1,
	stageCam3 = 2,
	playerCam = 3,
	enemyCam1 = 4,
	enemyCam2 = 5,
	enemyCam3 = 6,
	num = 7,
}
