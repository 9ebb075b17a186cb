/*
 * Every 10 s of real time, shows a random entry from listanomef on this Text with the entry's
 * colour and font. It rolls again while the pick matches the text already shown, so the same name
 * does not appear twice in a row.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class fruitnames : MonoBehaviour
{
    [System.Serializable]
    public class fruitmodel
    {
        public string name;
        public Color color;
        public Font myFonts;
    }

    public List<fruitmodel> listanomef;

    private Text txt;
    // Start is called before the first frame update
    void Start()
    {
        txt = GetComponent<Text>();
        StartCoroutine(ChangeFruit());
    }


    void Update()
    {
        
    }

    IEnumerator ChangeFruit()
    {
        while(true)
        {
            int rand = Random.Range(0, listanomef.Count);
            // The loop needs at least one entry whose name differs from the text currently shown.
            while (txt.text == listanomef[rand].name)
            {
                rand = Random.Range(0, listanomef.Count);
            }
            txt.text = listanomef[rand].name;
            txt.color = listanomef[rand].color;
            txt.font = listanomef[rand].myFonts;
            yield return new WaitForSecondsRealtime(10);
        }              
    }
}
