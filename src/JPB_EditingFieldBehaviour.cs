/*
 * Watches an input field and, on every edit, writes the text into the name of the team at idField
 * and into the Text on that team's assigned panel. idField must be a valid index into the team
 * list.
 */
using UnityEngine;
using UnityEngine.UI;

public class JPB_EditingFieldBehaviour : MonoBehaviour
{
    public int idField;
    public InputField thisField;

    void Awake()
    {
        thisField = gameObject.GetComponentInChildren<InputField>();
        thisField.onValueChanged.AddListener(delegate { UpdateTeam(); });
    }

    public void UpdateTeam()
    {
        JPB_TeamController.instance.teams[idField].teamName = thisField.text;
        JPB_TeamController.instance.teams[idField].assignedPanel.GetComponentInChildren<Text>().text = thisField.text;
    }
}
