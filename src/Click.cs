using UnityEngine;
using UnityEngine.UI;

public class Click : MonoBehaviour
{
    public Conversation conversation; // Arrasta seu script de Microfone aqui (varia com o nome que você tiver dado ao script)
    private Image thisRenderer;
	public Sprite click;
    public Sprite not;
    // Use this for initialization
    void Start ()
	{
		conversation = GetComponentInParent<Conversation>();
        thisRenderer = GetComponent<Image>();
		
	}

    private void OnMouseDown()
    {
        conversation.StartRecording();
        thisRenderer.sprite = click;
    }

    public void StartRecord()
    {
        conversation.StartRecording();
    }

    public void StopRecord()
    {
        conversation.StopRecording(false);
    }

    private void OnMouseUp()
    {
        conversation.StopRecording(false);
        thisRenderer.sprite = not;
    }

    private void OnMouseOver()
    {
        Debug.Log("A");
    }
}
