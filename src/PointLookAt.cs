/*
 * Marks one country on the globe and tracks whether its video was watched. Every instance
 * registers in the static pontos list. ChangeMaterial recolours the point, marks it watched, and
 * sets doneAll once every live registered point is watched.
 */
using System.Collections.Generic;
using UnityEngine;

public class PointLookAt : MonoBehaviour
{
    public static List<PointLookAt> pontos = new List<PointLookAt>();

    public static bool doneAll = false;

    public Vector3 thisRot;

    public string bandeira;
    public string movie;
    public string nome;
    public bool watchedThis = false;

    void Awake()
    {
        pontos.Add(this);
    }
    public void ChangeMaterial(Material material)
    {
        MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
        meshRenderer.material = material;

        watchedThis = true;

        CheckWin();
    }

    void CheckWin()
    {
        foreach(PointLookAt ponto in pontos)
        {
            // Entries from destroyed objects compare equal to null in Unity and are skipped.
            if(ponto != null)
            {
                
                if (!ponto.watchedThis)
                {
                    return;
                }
            }
        }

        doneAll = true;
    }

    private void Start()
    {
        // GetComponentsInParent includes this object's own Transform at index 0, so index 1 is the
        // direct parent, and the point needs one.
        Transform globo = GetComponentsInParent<Transform>()[1];
        transform.LookAt(globo);
    }

    void win()
    {
        GameControl controller = GameObject.Find("GameControl").GetComponent<GameControl>();
        controller.finishedGame = true;
    }
}
