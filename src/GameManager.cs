using UnityEngine;

/// <summary>
/// Runs the game scene, and hands the runner's distance and boosts on to the HUD.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static void SetDistance(float distance)
	{
		// The HUD shows whole units.
		UIController.instance.SetDistance((int)distance);
	}
	
	public static void SetBoosts(int boosts)
	{
		UIController.instance.SetBoostCount(boosts);
	}
}
