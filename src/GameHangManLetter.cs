/*
 * A letter button in the hangman choice pool. SetLetter stores its character in upper case and
 * shows it on the child named txtLetter. ChooseLetter asks the model whether the letter fills an
 * answer slot. If it does, an empty 75x75 placeholder takes this button's sibling index and the
 * button is destroyed. If not, the first child is removed and the button is tinted red.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameHangManLetter : MonoBehaviour
{
    char charThis;
    public void SetLetter(char let)
    {
        charThis = let;
        charThis = char.ToUpper(charThis);
        this.transform.Find("txtLetter").GetComponent<Text>().text = charThis.ToString();
    }

    public void ChooseLetter()
    {
        if (GameObject.Find ("ControllerHangMan").GetComponent<GameHangManModel> ().ChooseLetter (charThis)) 
		{
			GameObject.Find ("ControllerHangMan").GetComponent<GameHangManModel> ().CreateSeparator(this.transform.GetSiblingIndex());
			Destroy (this.gameObject);
		}
		else
		{
			Destroy (this.transform.GetChild (0).gameObject);
			this.GetComponent<Image>().color = new Color(1f,0.22f,0.28f,1f);
		}
    }
}
