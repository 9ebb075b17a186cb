/*
 * A menu button that writes its foodDrink string into the scene's Food or Drink label, chosen by
 * isfood. Start replaces any Inspector references with lookups by object name.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonsMENU : MonoBehaviour
{

    public bool isfood;
    public string foodDrink;
    public Text food;
    public Text drink;

    void Start()
    {
        food = GameObject.Find("Food").GetComponent<Text>();
        drink = GameObject.Find("Drink").GetComponent<Text>();
    }

    public void ButtonAction()
    {
        if (!isfood)
        {
            drink.text = foodDrink;
        }
        else
        {
            food.text = foodDrink; 
        }
    }
}
