/*
 * Holds four clock digits that UI buttons edit, keeps each digit in range, and mirrors the digits
 * into Text labels. Every change runs ClampThem and then UpdateVisuals. SendAnswer hands the
 * digits to the question manager, which calls ResetThis before the next question. Awake also waits
 * for the end of one frame and then turns off child width control on the layout group found by
 * name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class A10ClocksPlayer : MonoBehaviour
{
    public List<int> clockNumbers;
    public List<Text> clockTexts;
    public static A10ClocksPlayer instance;

    private void Awake()
    {
        instance = this;

        StartCoroutine(WaitABit());
    }

    public void AddToNumber(int index)
    {
        clockNumbers[index]++;
        ClampThem();

        UpdateVisuals();
    }

    public void RemoveFromNumber(int index)
    {
        clockNumbers[index]--;
        ClampThem();

        UpdateVisuals();
    }

    /// <summary>
    /// The upper bounds by position are 1, 9, 5 and 9, and the minimum is 0. For example,
    /// decrementing a 0 gives -1, which clamps back to 0, and raising position 2 from 5 gives 6,
    /// which clamps to 5. Positions past 3 keep the bound of position 3.
    /// </summary>
    public void ClampThem()
    {
        int minCompare = 0;
        int maxCompare = 0;

        for (int i = 0; i < clockNumbers.Count; i++)
        {
            switch (i)
            {
                case 0:
                    maxCompare = 1;
                    break;
                case 1:
                    maxCompare = 9;
                    break;
                case 2:
                    maxCompare = 5;
                    break;
                case 3:
                    maxCompare = 9;
                    break;
            }

            clockNumbers[i] = Mathf.Clamp(clockNumbers[i], minCompare, maxCompare);
        }
    }

    void UpdateVisuals()
    {
        // The count is fixed at four, so both lists need at least four entries.
        for (int i = 0; i < 4; i++)
        {
            clockTexts[i].text = clockNumbers[i].ToString();
        }
    }

    IEnumerator WaitABit()
    {
        yield return new WaitForEndOfFrame();

        GameObject.Find("InnerNumbers").GetComponent<HorizontalLayoutGroup>().childControlWidth = false;
    }

    public void SendAnswer()
    {
        A10ClocksQuestionManager.instance.ConfirmCorrect(clockNumbers);
    }

    public void ResetThis()
    {
        for (int i = 0; i < clockNumbers.Count; i++)
        {
            clockNumbers[i] = 0;
        }

        UpdateVisuals();
    }
}
