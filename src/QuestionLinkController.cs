using UnityEngine;

public class QuestionLinkController : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }
    void CreateObjs()
    {
        
    }
}
