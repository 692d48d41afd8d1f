using UnityEngine;

/// <summary>
/// Weapon counts shared by every scene; LeaveBullets reads them.
/// </summary>
public static class GlobalGameState {
	public static int c_bulletCount, c_missileCount, c_guideMissileCount;
}
