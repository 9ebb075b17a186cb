using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SchGame_DropControl : MonoBehaviour, IDropHandler
{
    public Color thisColor;

    bool haveSet = false;

    public int indexDay;

    private void Start()
    {
        //add color to the theme
        transform.Find("NameDay").GetComponentInChildren<Image>().color = thisColor;

        transform.Find("Outline").GetComponentInChildren<Image>().color = thisColor;
    }



    #region Drag And Drop
    public void OnDrop(PointerEventData data) //Call when drop
    {
        if(haveSet)
        {
            return;
        }

        //Get the option from the data
        SchGame_DragControl drag = data.pointerDrag.GetComponent<SchGame_DragControl>();


        //Call the component to have its place
        drag.startingPos = transform.Find("InLine").position;
        drag.havebeenSet = true;
        haveSet = true;

        //Configure the data to go to the right place
        drag.transform.parent = transform;
        drag.transform.SetSiblingIndex(2);
        drag.GetComponent<RectTransform>().sizeDelta = new Vector2(250, 55);

        //Refresh the text
        SchGame_Speach speach = SchGame_Speach.instance;

        switch (indexDay)
        {
            case 0:
                speach.monday = drag.className;
                break;

            case 1:
                speach.tuesday = drag.className;
                break;

            case 2:
                speach.wednesday = drag.className;
                break;

            case 3:
                speach.thursday = drag.className;
                break;

            case 4:
                speach.friday = drag.className;
                break;
        }

        speach.RefreshText();
    }
    #endregion
}
