using UnityEngine;

/// <summary>
/// The bot that the player butts; PlayerController.PlayerAttack takes its health.
/// </summary>
public class ManAI : BotController {
}
