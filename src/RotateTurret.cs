using UnityEngine;

/// <summary>
/// A turret that faces the player.
/// </summary>
public class RotateTurret : LookAt {
}
