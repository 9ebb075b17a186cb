/*
 * One hidden letter of the hangman answer. It starts blank and stores its letter in upper case.
 * CheckChar compares guesses case-insensitively and fills the slot only once, and isRight tells
 * the model the slot is done.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameHangManRight : MonoBehaviour
{
    char charWaiting;
    public bool isRight = false;

    public void SetStart(char chartoWait)
    {
        charWaiting = chartoWait;
        charWaiting = char.ToUpper(charWaiting);
        this.transform.Find("txtLetter").GetComponent<Text>().text = "";
        isRight = false;
    }

    public bool CheckChar(char charToCheck)
    {
        charToCheck = char.ToUpper(charToCheck);
        if (!isRight && charToCheck == charWaiting)
        {
            SetLetter();
            return true;
        }
        return false;
    }

    public void SetLetter()
    {
        this.transform.Find("txtLetter").GetComponent<Text>().text = charWaiting.ToString();
        isRight = true;
    }
}
