/*
 * Holds card tuning values; the used flags and bonus percentages are static, so every instance
 * shares them.
 */
using UnityEngine;

public class CardManager : MonoBehaviour
{
	public int xpGainStrengthDiff = 2;

	public static bool usedBattingCard = false;
	public static bool usedBowlingCard = false;

	public static float bowCardReductionPercent = 20f;
	public static float batCardIncreasePercent = 10f;
}
