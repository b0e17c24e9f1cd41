using UnityEngine;

/// <summary>
/// A bot's health, shown in pips by a HealthIndicator.
/// </summary>
public class BotController : MonoBehaviour {
	public int healthCurrent;
	public int healthMax;
}
