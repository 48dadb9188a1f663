/*
 * Shows a fractional star count as per-star fill amounts. Star i gets the count minus i, clamped
 * to 0..1, so 2.5 fills stars 0 and 1, half-fills star 2 and empties the rest. Null slots are
 * skipped.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsProgressController : MonoBehaviour
{
    public Image[] filledStars;

    public void SetCurrentFilledStars(float filledStarsCount)
    {
        if (filledStarsCount > filledStars.Length)
            filledStarsCount = filledStars.Length;

        Image filledStarsCurrent = null;
        for (int i = 0; i < filledStars.Length; i++)
        {
            float currentFillAmount = filledStarsCount - i;
            currentFillAmount = Mathf.Clamp01(currentFillAmount);
            filledStarsCurrent = filledStars[i];
            if (filledStarsCurrent != null)
            {
                filledStarsCurrent.fillAmount = currentFillAmount;
            }
        }
    }
}
