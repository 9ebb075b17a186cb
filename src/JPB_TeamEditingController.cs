/*
 * When InitializeThis is called, instantiates one editing prefab per current team under this
 * object. Each one gets its team index as idField and its second Image is tinted with that team's
 * color.
 */
using UnityEngine;

public class JPB_TeamEditingController : MonoBehaviour
{
    public static JPB_TeamEditingController instance;

    public GameObject prefabEditingCamp;

    void Awake()
    {
        instance = this;
    }

    public void InitializeThis()
    {
        GenerateFields();
    }

    public void GenerateFields()
    {
        for (int i = 0; i < JPB_TeamController.instance.teams.Count; i++)
        {
            GameObject temp = Instantiate(prefabEditingCamp, transform, false);
            temp.GetComponent<JPB_EditingFieldBehaviour>().idField = i;
            temp.GetComponentsInChildren<UnityEngine.UI.Image>()[1].color = JPB_TeamController.instance.teams[i].teamColor;
        }
    }
}
