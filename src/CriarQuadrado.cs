/*
 * Instantiates NumerosQuadrados copies of prefab under allign when the scene starts. testes is an
 * inspector-editable list of teste entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class CriarQuadrado : MonoBehaviour
{
    //add classe serializada
    [System.Serializable]
    public class teste
    {
        public string name;
        public int sla;
        public List<Color> cor;
    }
    [SerializeField]
    public List<teste> testes;

    public GameObject prefab;
    public Transform allign;
    public int NumerosQuadrados = 0;
    
    //Temporario e pa teste
    void Start()
    {
        for (int i = 0; i < NumerosQuadrados; i++)
        {
            GameObject obj = Instantiate(prefab);
            // Assigning parent this way keeps each copy's world position.
            obj.transform.parent = allign;
        }
    }

    void Update()
    {

    }
}
