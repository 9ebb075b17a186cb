using UnityEngine;
using UnityEngine.UI;

public class ButtonBehaviour : MonoBehaviour
{
    public int thisValue;
    public Text thisText;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Setup(int index, string text)
    {
        thisValue = index;
        thisText.text = text;
    }

    public void TestAnswer()
    {
        QuestionManager.instance.ReceiveAnswer(thisValue);
    }
}
