/*
 * Spawns one fruit per ingredient-button press and reveals the win button once the shared press
 * count reaches exactly four.
 */
using UnityEngine;

public class CreateFruitMakeSalad : MonoBehaviour
{
    public GameObject fruitprefab;
    public GameObject buttonWin;

    public static int clickados;

    void Start()
    {
        buttonWin.SetActive(false);
    }

    void Update()
    {
        if (clickados == 4)
        {
            buttonWin.SetActive(true);
        }
    }

    public void ButtonAction ()
    {
        Instantiate(fruitprefab);
        clickados++;
    }
}
